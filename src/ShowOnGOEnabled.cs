using UnityEngine;

/// <summary>
/// Shows this renderer only while target is active in the hierarchy.
/// </summary>
public class ShowOnGOEnabled : MonoBehaviour {

	public GameObject target;

	
	// Update is called once per frame
	void Update () {
		if (target.activeInHierarchy) {
			GetComponent<Renderer>().enabled = true;
		} else {
			GetComponent<Renderer>().enabled = false;
		}
	}
}
