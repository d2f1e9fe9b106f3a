/*
 * Reports whether a ray from targetCamera through the current cursor position hits actionArea.
 * ScreenArea scales the normalized area rect to pixels, so xMin 0.5 on an 800-pixel-wide screen
 * gives 400.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TouchArea : MonoBehaviour {
	public Rect area;
	public Collider actionArea;

	public Camera targetCamera;
	private Rect ScreenArea {
		get {
			var pixelArea = area;
			
			pixelArea.xMin *= Screen.width;
			pixelArea.xMax *= Screen.width;
			
			pixelArea.yMin *= Screen.height;
			pixelArea.yMax *= Screen.height;
			
			return pixelArea;
		}
	}


	public bool isCursorIside() {
		RaycastHit hit = new RaycastHit();
		Ray ray = targetCamera.ScreenPointToRay(GameInput.GetCursorPosition());
		// Raycast returns only the nearest hit, so any collider in front of actionArea makes this
		// false.
		if (Physics.Raycast(ray, out hit)){
			if (hit.collider == actionArea) {
				return true;
			}
		}
		return false;
	}
}
