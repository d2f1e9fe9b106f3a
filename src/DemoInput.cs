/*
 * Player bar control: during a swipe, vertical movement slides the bar along x within start to
 * start+lenght, and horizontal movement spins it about the x axis. Without a swipe the spin eases
 * back to the nearest full turn. Start calls StartInternal, and FixedUpdate calls UpdateInternal
 * only while the game runs, so subclasses override those two methods instead of Unity's messages.
 */
using UnityEngine;

public class DemoInput : MonoBehaviour {
	
	
	
	public float start;
	public float lenght;
	protected Quaternion startRot;
	
	protected float movementY;
	
	
	protected float keyRotation=0;
	

	/// <summary>
	/// Delta of rotation of last frame
	/// </summary>
	public float deltaRotation;
	
	/// <summary>
	/// Current selected instance
	/// </summary>
	public static DemoInput current;
	
	/// <summary>
	/// Old rotation
	/// </summary>
	protected float oldRotation;
	
	public TouchArea ta;
	
	
	// Use this for initialization
	void Start () {
		StartInternal();
	}
	
	void FixedUpdate () {
		if(ScoreKeeper.gameRunning) { UpdateInternal(); }
	}
	
	public virtual void StartInternal () {
		startRot = transform.rotation;

			ta = GetComponent(typeof(TouchArea)) as TouchArea;

		keyRotation = 0;
		oldRotation=0;

		

	}
	
	public virtual void UpdateInternal () {
		if(GameInput.isSwiping()) { 
			
				Vector3 deltaPosition = GameInput.deltaSwipe();
				
				Vector3 newPos = transform.position;
				// A swipe across the full screen height moves the bar 6 units.
				newPos.x += deltaPosition.y*6/Screen.height;
				
				
				newPos.x = Mathf.Clamp(newPos.x, start, start+lenght);
				
				GetComponent<Rigidbody>().MovePosition(newPos);
				
				 if(SettingsScreen.invertControls) {
				 	// A swipe across the full screen width turns the bar 1800 degrees, five full
				 	// turns.
				 	keyRotation -= deltaPosition.x*1800/Screen.width;
				 } else {
				 	keyRotation += deltaPosition.x*1800/Screen.width;
				 }
				
		}else{
			// Rounds to the nearest multiple of 360, e.g. 500 goes to 360 and 560 to 720.
			float nearestRestPoint = Mathf.Round(keyRotation/360)*360;
			keyRotation = Mathf.Lerp(keyRotation, (nearestRestPoint), Time.fixedDeltaTime*10);

		}
		Quaternion newRotation = Quaternion.AngleAxis(keyRotation, Vector3.right);
		GetComponent<Rigidbody>().MoveRotation(newRotation);

		// Positive when keyRotation went down during this step.
		deltaRotation = oldRotation-keyRotation;
		oldRotation = keyRotation;

	}

}
