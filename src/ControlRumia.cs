using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rumia on the stage: the component on "CharacterRumia". She moves by her Rigidbody2D's velocity,
/// and what she touches is handed on to GameEvents by the touched object's name.
/// </summary>
public class ControlRumia : MonoBehaviour
{
	private Sprite startSprite;
	private string walkAnimation = string.Empty;
	private List<Collider2D> contacts = new List<Collider2D>();

	void Start()
	{
		ThisGameGlobal.rumia_spr = GetComponent<SpriteRenderer>();
		ThisGameGlobal.rumia_ani = GetComponent<Animator>();
		startSprite = ThisGameGlobal.rumia_spr.sprite;
	}

	void FixedUpdate()
	{
		// Only a contact that has just begun counts.
		List<Collider2D> touching = new List<Collider2D>(Physics2D.OverlapPointAll(transform.position));
		foreach (Collider2D touched in touching)
		{
			if (!contacts.Contains(touched))
				touch(touched);
		}
		contacts = touching;
	}

	private void touch(Collider2D _touched)
	{
		string objName = _touched.name;
		if (objName.StartsWith("Stage_MagicButton"))
		{
			// "Stage_MagicButton_" followed by the name of the circle it lights
			GameEvents.doButtons(objName);
		}
		else if (objName.StartsWith("Stage_MagicCircle") && _touched.GetComponent<EventObject_update>().isContactEnable == 1)
		{
			GameEvents.doCircles(objName, transform);
		}
		else if (objName.StartsWith("Stage_Pipe"))
		{
			GameEvents.doAttackToPipe(objName);
		}
	}

	/// <summary>
	/// Sets her moving at (_x, _y) units a second with the animator bool _anim on; direction 1 keeps
	/// her drawn facing, any other mirrors it.
	/// </summary>
	public static void controlPlayer_Walk(float _x, float _y, string _anim, int _direction)
	{
		ControlRumia rumia = getRumia();
		rumia.GetComponent<Rigidbody2D>().velocity = new Vector2(_x, _y);
		rumia.walkAnimation = _anim;
		rumia.GetComponent<Animator>().SetBool(_anim, true);
		Vector3 scale = rumia.transform.localScale;
		scale.x = Mathf.Abs(scale.x) * (_direction == 1 ? 1f : -1f);
		rumia.transform.localScale = scale;
	}

	public static void setGravity(bool _isGravity)
	{
		getRumia().GetComponent<Rigidbody2D>().gravityScale = _isGravity ? 1f : 0f;
	}

	/// <summary>
	/// Puts her where the stage's "RumiaStartPosition" stands within the stage.
	/// </summary>
	public static void setStartPosition(int _stageNum)
	{
		Transform stage = Module_ThisGame.getTransformFromName(StageControl.getStageName(_stageNum));
		getRumia().transform.position = stage.Find("RumiaStartPosition").localPosition;
	}

	/// <summary>
	/// Stops her and gives back the dash and the magic fruit the stage used.
	/// </summary>
	public static void resetAction()
	{
		ThisGameGlobal.isDash = false;
		ThisGameGlobal.isMagicFruit = false;
		ControlRumia rumia = getRumia();
		rumia.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		rumia.GetComponent<Animator>().SetBool(rumia.walkAnimation, false);
	}

	/// <summary>
	/// Her start look: the sprite she started with, fully shown, facing as drawn.
	/// </summary>
	public static void resetRumia()
	{
		ControlRumia rumia = getRumia();
		SpriteRenderer spr = rumia.GetComponent<SpriteRenderer>();
		spr.sprite = rumia.startSprite;
		spr.color = Color.white;
		Vector3 scale = rumia.transform.localScale;
		scale.x = Mathf.Abs(scale.x);
		rumia.transform.localScale = scale;
	}

	private static ControlRumia getRumia()
	{
		return Module_ThisGame.getGameObjectFromName("CharacterRumia").GetComponent<ControlRumia>();
	}
}
