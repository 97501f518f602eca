using UnityEngine;

/// <summary>
/// The stage's items: the children of "ItemListGroup", which the player drags onto the grid. An
/// item's children are its description.
/// </summary>
public class GameItems
{
	private static Transform[] items = new Transform[0];
	private static Vector3[] startPositions = new Vector3[0];
	private static Vector3[] placedPositions = new Vector3[0];

	/// <summary>
	/// Takes up the items of the stage's list and records where each starts.
	/// </summary>
	public static void setGameItems(int _stageNum)
	{
		Transform group = getItemListGroup();
		items = new Transform[group.childCount];
		startPositions = new Vector3[items.Length];
		placedPositions = new Vector3[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			items[i] = group.GetChild(i);
			startPositions[i] = items[i].localPosition;
		}
		resetDisplayDescription();
	}

	/// <summary>
	/// Every item back in the list where it started, ready to drag.
	/// </summary>
	public static void initItemPosition()
	{
		Transform group = getItemListGroup();
		for (int i = 0; i < items.Length; i++)
		{
			items[i].parent = group;
			items[i].localPosition = startPositions[i];
			items[i].GetComponent<Collider2D>().enabled = true;
		}
	}

	/// <summary>
	/// The placed items leave the list, so they stay on the grid while the list slides away.
	/// </summary>
	public static void separateItem()
	{
		for (int i = 0; i < items.Length; i++)
		{
			if (isPlaced(i))
			{
				placedPositions[i] = items[i].localPosition;
				items[i].parent = null;
			}
		}
	}

	/// <summary>
	/// The separated items go back into the list where they were in it, so they come back with it.
	/// Nothing shows what the callers' true stands for, so it is not read.
	/// </summary>
	public static void unseparateItem(bool _flag = false)
	{
		Transform group = getItemListGroup();
		for (int i = 0; i < items.Length; i++)
		{
			if (items[i].parent != group)
			{
				items[i].parent = group;
				items[i].localPosition = placedPositions[i];
			}
		}
	}

	/// <summary>
	/// On Start the items still in the list leave play: they can no longer be touched.
	/// </summary>
	public static void setColliderOnStart()
	{
		for (int i = 0; i < items.Length; i++)
		{
			items[i].GetComponent<Collider2D>().enabled = isPlaced(i);
		}
	}

	/// <summary>
	/// Shows or hides every item's description.
	/// </summary>
	public static void setVisibleAll(bool _visible)
	{
		foreach (Transform item in items)
		{
			foreach (Transform description in item)
				description.gameObject.SetActive(_visible);
		}
	}

	/// <summary>
	/// The descriptions as the stage wants them (ThisGameGlobal.isDisplayItemDescription).
	/// </summary>
	public static void resetDisplayDescription()
	{
		setVisibleAll(ThisGameGlobal.isDisplayItemDescription);
	}

	private static bool isPlaced(int _index)
	{
		return items[_index].parent == getItemListGroup() && items[_index].localPosition != startPositions[_index];
	}

	private static Transform getItemListGroup()
	{
		return Module_ThisGame.getTransformFromName("ItemListGroup");
	}
}
