/*
 * Turns mouse or touch input into a per-frame gesture state (None, StartedTouch, Swipe, Tap) and
 * tracks cursor positions. All of it lives in static fields, so any screen can query it without a
 * reference. Update takes the touch path on iPhone and Android and the mouse path elsewhere. It
 * then raycasts from the HUD camera through the cursor to record the collider underneath. A Tap
 * lasts exactly one frame, because the next input pass resets it to None, so screens poll isTaping
 * in their own Update. Init creates the host object that carries this component.
 */
using UnityEngine;

public enum GestureType {
	None, StartedTouch, Swipe, Tap
};


public class GameInput : MonoBehaviour{
	static GestureType currentGesture = GestureType.None;
	float touchTime = 0;
	public Vector2 startedTouchPos;
	static Vector2 cursorPosition = new Vector2 ();
	static Vector2 oldCursorPosition = new Vector2 ();
	static Vector2 lastKnownCursorPosition = new Vector2 ();
	public static Collider touchingCollider;
	
	void Update(){
		// oldGesture is saved before the input pass so swipeStarted can compare the previous
		// frame's state with the new one.
		oldGesture = currentGesture;
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            TabletInput();
        }else {
            MouseInput();

        }
            // The ray goes through the cursor position the input pass just wrote; touchingCollider
            // becomes null when the ray hits nothing.
            RaycastHit hit = new RaycastHit();
            Ray ray = HudCamera.current.ScreenPointToRay(GetCursorPosition());
            if (Physics.Raycast(ray, out hit)) {
                touchingCollider = hit.collider;
            } else {
                touchingCollider = null;
            }
	}

	public static void Init(){
		GameObject go = new GameObject(typeof(GameInput).FullName);
		go.AddComponent(typeof(GameInput));
	}

	public void MouseInput(){
		if(currentGesture ==  GestureType.Tap){
			currentGesture = GestureType.None ;
		}
		if(currentGesture == GestureType.None && Input.GetMouseButton(0)){
			touchTime = Time.time;
			currentGesture = GestureType.StartedTouch;
			this.startedTouchPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
		// cursorPosition still holds last frame's mouse position here, because it is refreshed at
		// the end of this method; moving more than 20 pixels from the press point turns a press
		// into a swipe.
		if(Vector2.Distance(this.startedTouchPos, GameInput.cursorPosition) > 20 && currentGesture == GestureType.StartedTouch){
			currentGesture = GestureType.Swipe;
		}
		// Releasing while still StartedTouch yields a Tap, while releasing during a Swipe returns
		// straight to None with no Tap.
		if(!Input.GetMouseButton(0) && currentGesture == GestureType.StartedTouch){
			currentGesture = GestureType.Tap;
		}
		if(!Input.GetMouseButton(0) && currentGesture == GestureType.Swipe){
			currentGesture = GestureType.None;
		}
		oldCursorPosition = cursorPosition;
		cursorPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		lastKnownCursorPosition = cursorPosition;
	}

    static GestureType oldGesture = GestureType.None;

	public void TabletInput(){
		bool touching = false;
		Vector2 auxCursorPosition = Vector2.zero;
		for (int i = 0; i < Input.touchCount; i++) {
			// While any touch is down, touching is set and the cursor fields take the position of
			// Input.GetTouch(0), shifting the previous cursor into oldCursorPosition.
			Touch touch = Input.GetTouch(0);
			touching = true;
			auxCursorPosition = touch.position;
			oldCursorPosition = cursorPosition;
			cursorPosition = auxCursorPosition;
			lastKnownCursorPosition = cursorPosition;
		}
		if (!touching) {
		}

		if(currentGesture ==  GestureType.Tap){
			currentGesture = GestureType.None ;
		}
		if(currentGesture == GestureType.None && touching){
			currentGesture = GestureType.StartedTouch;
			this.startedTouchPos = auxCursorPosition;
		}
		// On touch devices the swipe threshold is 50 pixels, measured against this frame's touch
		// position.
		if(touching && currentGesture == GestureType.StartedTouch && Vector2.Distance(this.startedTouchPos, auxCursorPosition) > 50){
			currentGesture = GestureType.Swipe;
		}
		if(!touching && currentGesture == GestureType.StartedTouch){
			currentGesture = GestureType.Tap;
		}
		if(!touching && currentGesture == GestureType.Swipe){
			currentGesture = GestureType.None;
		}
	}
	
	public static bool isTouching(){
		return currentGesture == GestureType.StartedTouch;
	}

	public static bool isTaping(){
		return currentGesture == GestureType.Tap;
	}

	public static bool swipeStarted(){
		// True only on the single frame in which the state moved from StartedTouch to Swipe.
		return oldGesture == GestureType.StartedTouch && currentGesture == GestureType.Swipe;
	}

	public static bool isSwiping(){
		return currentGesture == GestureType.Swipe;
	}

	public static Vector3 swipe(){
		return GetCursorPosition();
	}

	public static Vector3 deltaSwipe(){
		// In the Windows editor with the mouse button up, the delta is forced to zero.
		if (Application.platform == RuntimePlatform.WindowsEditor && !Input.GetMouseButton (0)) {
			return Vector2.zero;
		}
		return GetDeltaCursorPosition();
	}

	public static Vector3 GetLastKnowCursorPosition() {
		return new Vector3 (lastKnownCursorPosition.x, lastKnownCursorPosition.y, 0);
	}

	public static Vector3 GetOldCursorPosition(){
		return new Vector3 (oldCursorPosition.x, oldCursorPosition.y, 0);
	}

	public static Vector3 GetCursorPosition(){
		return new Vector3 (cursorPosition.x, cursorPosition.y, 0);
	}

	public static Vector3 GetDeltaCursorPosition(){
		// Delta is the movement since the previous input pass; for example, old (100,200) and
		// current (130,190) give (30,-10,0).
		return new Vector3 (cursorPosition.x - oldCursorPosition.x, cursorPosition.y - oldCursorPosition.y, 0);
	}
}

/// <summary>
/// Eval sets gestureValue to 0 and returns it, so every call yields 0; the constructor only stores
/// the type.
/// </summary>
public class TouchGesture {
	GestureType _type;
	Vector2 currentDistance;
	float gestureValue;
	float oldValue;
	float startingDistance;
	float newGestureValue;
	
	public TouchGesture (GestureType type){
		_type = type;
		gestureValue = 0;
	}
	public float Eval(){
		gestureValue = 0;
		return gestureValue;
	}
}
