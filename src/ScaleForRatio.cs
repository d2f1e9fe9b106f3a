using UnityEngine;

/// <summary>
/// Each frame scales the object to 90% when the screen's width-to-height ratio is 16:9 or narrower,
/// as with 1920×1080, and otherwise restores full size.
/// </summary>
public class ScaleForRatio : MonoBehaviour {
	private float ratio;

	private void Start() {

	}

	private void Update() {
		ratio = (float) UnityEngine.Screen.width / UnityEngine.Screen.height;
		if (ratio <= 16f / 9f) {
			transform.localScale = Vector3.one * 0.9f;
		} else {
			transform.localScale = Vector3.one;
		}
	}
}
