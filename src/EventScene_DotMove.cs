using UnityEngine;

public class EventScene_DotMove : MonoBehaviour {
	
	private Vector3 cashPosition;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		cashPosition = transform.localPosition;
		// Snaps to whole local units for drawing; RoundToInt sends halves to even (2.5 → 2).
		transform.localPosition = new Vector3(
			Mathf.RoundToInt(cashPosition.x),
			Mathf.RoundToInt(cashPosition.y),
			Mathf.RoundToInt(cashPosition.z)
			);
	}
	
	void OnRenderObject() {
		// Restores the unrounded position after rendering.
		transform.localPosition = cashPosition;
	}
}
