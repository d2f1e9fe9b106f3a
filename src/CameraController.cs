/*
 * Moves the camera between five views (top, close, side and two that track the ball), easing
 * position, rotation and field of view toward targets chosen per mode. Awake stores the single
 * static instance and starts the easing coroutine. NextCam cycles the mode and restarts that
 * coroutine on the instance, so it needs Awake to have run first. The fixed views end the
 * coroutine once they arrive, while the follow views keep it running until the next NextCam stops
 * it.
 */
using UnityEngine;
using System.Collections;

public enum CameraMode {
	top, close, side, follow, followStatic
};

public class CameraController : MonoBehaviour {

	public const float SPEED = 25;
	
	public static CameraController instance;
	
	public float deviceRatio {
		get {
			return (float)Screen.width/Screen.height;
		}
	}
	/// <summary>
	/// Steps to the next enum value and wraps after the last; e.g. followStatic (4) becomes 5,
	/// which equals the five names, so it resets to top.
	/// </summary>
	public static void NextCam() {
			var names = System.Enum.GetNames(typeof(CameraMode));
			
			instance.currentMode++;
			if((int)instance.currentMode>=names.Length) { 
				instance.currentMode = CameraMode.top;
			}
		
		
		// Stopping first leaves only one easing coroutine writing to the camera at a time.
		instance.StopAllCoroutines();
		instance.StartCoroutine(instance.fixCamera());
		
	}
	
	public GameObject ball;

	private Vector3 newPos;
	private Quaternion newRot;
	private float newFOV;
	
	CameraMode currentMode=CameraMode.side;
	
	// Use this for initialization
	void Awake () {
		instance = this;
		instance.StartCoroutine(instance.fixCamera());
	}
	
	IEnumerator fixCamera() {
		newPos = Vector3.zero;
		bool adjusting=true;
		
		while(adjusting) {
			adjusting=false;
			switch(currentMode) {
				case CameraMode.top:
					newPos = new Vector3(0,35, 0);
					newRot = Quaternion.Euler(new Vector3(90,90,0));
						// 16:9 and narrower screens get the larger FOV, wider ones the smaller.
						if(deviceRatio<=16f/9f) newFOV = 18; else newFOV = 15.0f;
						// The loop continues only while position or field of view differs;
						// rotation is not tested here and is snapped after the loop.
						if(newPos!=transform.position || GetComponent<Camera>().fieldOfView!=newFOV) { adjusting = true; }
				break;
				
				case CameraMode.close:
					newPos = new Vector3(0,9.5f, 0);
					newRot = Quaternion.Euler(new Vector3(90,90,0));
						if(deviceRatio<=16f/9f) newFOV = 54; else newFOV = 45.0f;
						if(newPos!=transform.position || GetComponent<Camera>().fieldOfView!=newFOV) { adjusting = true; }
				break;
				case CameraMode.side:
				newPos = new Vector3(-4.5f,9, 0);
					newRot = Quaternion.Euler(new Vector3(66,90,0));
						if(deviceRatio<=16f/9f) newFOV = 54; else newFOV = 45.0f;
						if(newPos!=transform.position || GetComponent<Camera>().fieldOfView!=newFOV) { adjusting = true; }
				break;
				case CameraMode.follow:
					newPos = new Vector3(ball.transform.position.x,35,ball.transform.position.z);
					newRot = Quaternion.Euler(new Vector3(90,90,0));
						if(deviceRatio<=16f/9f) newFOV = 18; else newFOV = 15.0f;
						// Follow modes always ask for another frame, so in these modes the loop
						// never ends by itself.
						adjusting = true;
				break;
				case CameraMode.followStatic:
					newPos = new Vector3(0,9.5f,0);
					// Pitch drops by twice the ball's z, e.g. z = 5 gives 80 degrees instead of
					// 90.
					newRot = Quaternion.Euler(new Vector3(90-ball.transform.position.z*2,0,270));
						if(deviceRatio<=16f/9f) newFOV = 54; else newFOV = 45.0f;
						adjusting = true;
				break;
			}	
			
			// SPEED is units per second for position and degrees per second for field of view, but
			// for rotation deltaTime*25 is a Lerp fraction, which Quaternion.Lerp clamps to 1.
			transform.position = Vector3.MoveTowards(transform.position, newPos, Time.deltaTime*SPEED);
			transform.rotation = Quaternion.Lerp(transform.rotation, newRot, Time.deltaTime*SPEED);
			GetComponent<Camera>().fieldOfView = Mathf.MoveTowards(GetComponent<Camera>().fieldOfView, newFOV, Time.deltaTime*SPEED);
			yield return new WaitForEndOfFrame();
		}
		// Snaps exactly onto the target, including the rotation that the exit test ignored.
		transform.position = newPos;
		transform.rotation = newRot;

	}
}
