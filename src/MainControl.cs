using UnityEngine;

/// <summary>
/// Static flags record which story events in each stage have happened; they start false and persist
/// for the whole run, not per scene.
/// </summary>
public class ThisGameFlags {
	//First Stage
	public static bool stagex001_isCompleted = false;
	
	public static bool stage001_eventBunapi_A = false;
	
	//Second Stage
	public static bool stage002_Event001_A = false;
	
	//Third Stage
	public static bool stage003_Event003_A = false;
	
	//Fourth Stage
	public static bool stage004_Event001_A = false;
	public static bool stage004_Event002_A = false;
	
	//Fifth Stage
	public static bool stage005_Event001_A = false;
	public static bool stage005_Event002_A = false;
	
	//Sixth Stage
	public static bool stage006_Event003_A = false;
	public static bool stage006_Event005_A = false;
	
	//Seventh Stage
	public static bool stage007_Event001A = false;
	
	//Eightth Stage
	public static bool stage008_Event001A = false;
	/// <summary>
	/// Stage eight splits its first event into lettered variants A to F, each tracked separately.
	/// </summary>
	public static bool stage008_Event001B = false;
	public static bool stage008_Event001C = false;
	public static bool stage008_Event001D = false;
	public static bool stage008_Event001E = false;
	public static bool stage008_Event001F = false;
	public static bool stage008_Event002A = false;
}

/// <summary>
/// Reads the mouse each fixed step for every other script: the collider under the cursor, the
/// click, and the item dragged while items are placed.
/// </summary>
public class MainControl : MonoBehaviour {
	
	void Start () {
	}
	
	void FixedUpdate () {
		ThisGameGlobal.collid2d = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
		// True only on the step the left button goes down.
		ThisGameGlobal.isMouseSelection = Input.GetMouseButtonDown(0);
		
		// While items are placed, pressing on an item of the item list picks it up for GameItemGrid.
		if (ThisGameGlobal.isMouseSelection && ThisGameGlobal.collid2d
		    && ThisGameGlobal.rumiaScene == (int)ThisGameGlobal.SCENE.START
		    && ThisGameGlobal.collid2d.transform.parent && ThisGameGlobal.collid2d.transform.parent.name == "ItemListGroup") {
			ThisGameGlobal.isSelectionObject = ThisGameGlobal.collid2d.gameObject;
			ThisGameGlobal.isSelectionObjectTransform = ThisGameGlobal.collid2d.transform;
		}
		// Releasing drops it, and the buttons answer again.
		if (Input.GetMouseButtonUp(0)) {
			ThisGameGlobal.isSelectionObject = null;
			ThisGameGlobal.isSelectionObjectTransform = null;
		}
	}
}
