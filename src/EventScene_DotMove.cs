using UnityEngine;

public class EventScene_DotMove : MonoBehaviour {
	
	private Vector3 cachePosition;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		cachePosition = transform.localPosition;
		// Snaps to whole local units for drawing; RoundToInt sends halves to even (2.5 → 2).
		transform.localPosition = new Vector3(
			Mathf.RoundToInt(cachePosition.x),
			Mathf.RoundToInt(cachePosition.y),
			Mathf.RoundToInt(cachePosition.z)
			);
	}
	
	void OnRenderObject() {
		// Restores the unrounded position after rendering.
		transform.localPosition = cachePosition;
	}
}
