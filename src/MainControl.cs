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
/// Start and FixedUpdate are empty, so this component currently does nothing per frame.
/// </summary>
public class MainControl : MonoBehaviour {
	
	void Start () {
	}
	
	void FixedUpdate () {
	}
}
