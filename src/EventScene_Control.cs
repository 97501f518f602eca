/*
 * Switches on one stage event script on this object, chosen by
 * ThisGameGlobal.callScenarioStageNum, and passes skip requests to that script's endScene. Start
 * first disables all six stage components, then enables the one for index 0 to 5. Index 6 or any
 * other value leaves them all disabled and es unassigned.
 */
using UnityEngine;

public class EventScene_Control : MonoBehaviour {

	private GameObject gObj;
	private EventScene es;

	// Use this for initialization
	void Start () {
		gObj = this.gameObject;
		// All six are disabled first so only the selected one receives FixedUpdate.
		gObj.GetComponent<EventScene_Stage001> ().enabled = false;
		gObj.GetComponent<EventScene_Stage002> ().enabled = false;
		gObj.GetComponent<EventScene_Stage003> ().enabled = false;
		gObj.GetComponent<EventScene_Stage004> ().enabled = false;
		gObj.GetComponent<EventScene_Stage005> ().enabled = false;
		gObj.GetComponent<EventScene_Stage006> ().enabled = false;

		switch (ThisGameGlobal.callScenarioStageNum) {
			case 0 :
				gObj.GetComponent<EventScene_Stage001> ().enabled = true;
				es = gObj.GetComponent<EventScene_Stage001> ();
				break;
			case 1 :
				gObj.GetComponent<EventScene_Stage002> ().enabled = true;
				es = gObj.GetComponent<EventScene_Stage002> ();
				break;
			case 2 :
				gObj.GetComponent<EventScene_Stage003> ().enabled = true;
				es = gObj.GetComponent<EventScene_Stage003> ();
				break;
			case 3 :
				gObj.GetComponent<EventScene_Stage004> ().enabled = true;
				es = gObj.GetComponent<EventScene_Stage004> ();
				break;
			case 4 :
				gObj.GetComponent<EventScene_Stage005> ().enabled = true;
				es = gObj.GetComponent<EventScene_Stage005> ();
				break;
			case 5 :
				gObj.GetComponent<EventScene_Stage006> ().enabled = true;
				es = gObj.GetComponent<EventScene_Stage006> ();
				break;
			case 6 :
				// スペシャルクリア
				break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Picks the component by the same index as Start and calls endScene on it even if it is
	/// disabled. gObj is assigned in Start, so this must not run before Start.
	/// </summary>
	public void setSkip()
	{
		switch (ThisGameGlobal.callScenarioStageNum) {
			case 0 :
				gObj.GetComponent<EventScene_Stage001> ().endScene ();
				break;
			case 1 :
				gObj.GetComponent<EventScene_Stage002> ().endScene ();
				break;
			case 2 :
				gObj.GetComponent<EventScene_Stage003> ().endScene ();
				break;
			case 3 :
				gObj.GetComponent<EventScene_Stage004> ().endScene ();
				break;
			case 4 :
				gObj.GetComponent<EventScene_Stage005> ().endScene ();
				break;
			case 5 :
				gObj.GetComponent<EventScene_Stage006> ().endScene ();
				break;
			case 6 :
				// スペシャルクリア
				break;
		}
	}
}
