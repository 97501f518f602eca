using UnityEngine;

/// <summary>
/// The treasure list of the stage interface: icons "TresureItem0" to "TresureItem4", one per
/// world, shown for the treasures held.
/// </summary>
public class TresureItems_update : MonoBehaviour
{
	void Start()
	{
		displayTresureItemList();
	}

	public static void displayTresureItemList()
	{
		for (int i = 0; i < ThisGameGlobal.isGetTresureItems.Length; i++)
		{
			Module_ThisGame.getSpriteRendererFromName("TresureItem" + i).enabled = ThisGameGlobal.isGetTresureItems[i];
		}
	}
}
