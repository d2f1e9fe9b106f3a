using UnityEngine;

/// <summary>
/// Exposes the HUD camera that all menu raycasts use; it is null until Start has run.
/// </summary>
public class HudCamera : MonoBehaviour {
    public static Camera current;

	// Use this for initialization
	void Start () {
        current = GetComponent<Camera>();
	}
}
