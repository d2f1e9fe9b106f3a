using UnityEngine;

/// <summary>
/// Opens the web page when this object's own collider is tapped.
/// </summary>
public class LeaderboardsButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GameInput.isTaping()) {
			RaycastHit hit = new RaycastHit();
			Ray ray = HudCamera.current.ScreenPointToRay(GameInput.GetCursorPosition());
			if (Physics.Raycast(ray, out hit)) {
				if (hit.collider == GetComponent<Collider>()) {
					Application.OpenURL ("http://www.tablegame.example");
				}
			}
		}
	}
}
