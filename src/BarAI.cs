using UnityEngine;
using System.Collections;

public enum AIState {
	followBallIdle, followBallBlock, idle, blocking, kicking
};

/// <summary>
/// Computer-controlled rod. It reuses DemoInput's FixedUpdate loop, so it only acts while
/// ScoreKeeper.gameRunning is true.
/// </summary>
public class BarAI : DemoInput
{
	/// <summary>
	/// Node with player bodies
	/// </summary>
	public GameObject[] players;
	
	/// <summary>
	///Ball
	/// </summary>
	public GameObject ball;
	
	public Vector3 newPos;
	
	
	/// <summary>
	/// Last time this AI made a kick
	/// </summary>
	public float lastKick;

	
	/// <summary>
	/// Target key rotation
	/// </summary>
	private float targetKeyRotation;

	/// <summary>
	/// Distance between the axis of the ball and the nearest player on a Z axis
	/// </summary>
	public float zDistance;
	
	/// <summary>
	/// Current state of the AI
	/// </summary>
	public AIState stateInternal=AIState.followBallIdle;
	/// <summary>
	/// onChangeState runs only when the state actually changes. Assigning the same state every step
	/// therefore does not restart Kick or reset the target rotation.
	/// </summary>
	private AIState state {
		get {
			return stateInternal;
		}
		set {
			if(stateInternal!=value) {
				onChangeState(value);
			}
			stateInternal = value;
		}
	}
	
	/// <summary>
	/// Nearest key  rest point
	/// </summary>
	/// <value>The nearest rest point.</value>
	private float nearestRestPoint {
		get {
			// Rounds to the nearest multiple of 360. For example, 400 gives 360 and 560 gives 720.
			return Mathf.Round(keyRotation/360)*360;
		}
	}
	
	/// <summary>
	/// Nearest player
	/// </summary>
	private GameObject closest;
	
	/// <summary>
	/// Minimal distance between player and ball
	/// </summary>
	private float minDistance;
	
	/// <summary>
	/// x-position of this bar
	/// </summary>
	public float end;
	
	/// <summary>
	/// Target position
	/// </summary>
	public Vector3 targetPosition;
	
	

	public override void StartInternal ()
	{
		targetPosition = new Vector3(start, transform.position.y, transform.position.z);
		state=AIState.followBallIdle;
		startRot = transform.rotation;
		this.FindClosest();
	}
	
	public override void UpdateInternal ()
	{
		

		FindClosest();
		
		if(closest==null) { return; }

	    // Within 2 units on z, the sign of zDistance picks idle or block. A kick starts only when
	    // the ball is more than 0.5 past the figure and no farther than 1.2 from it. Once a kick
	    // has started, only Kick can leave that state.
	    if(Mathf.Abs(zDistance)<2) {
			if(state!=AIState.kicking) {
				if(zDistance>0) {
					state = AIState.followBallIdle;
				} else {
					state = AIState.followBallBlock;
				}
				if(zDistance<-0.5f && minDistance<=1.2f) {
					state=AIState.kicking;						
				}
			} 
		} else if(state!=AIState.kicking) {
			
			if(zDistance>0) {
				state=AIState.idle;
			} else {
				state=AIState.blocking;	
			}
		}
		
		

		switch(state) {
			case AIState.followBallBlock:
			case AIState.followBallIdle:
				this.FollowBall();				
			break;
			case AIState.idle:
			
			break;
			case AIState.blocking:
			
			break;
			case AIState.kicking:
			
			break;
		}	
		
	    
			
	       
		// Eases toward the target instead of jumping to it, so onChangeState only has to set
		// targetKeyRotation.
		keyRotation = Mathf.Lerp(keyRotation, targetKeyRotation, Time.deltaTime*4);
		deltaRotation = oldRotation-keyRotation;
		Quaternion newRotation = Quaternion.AngleAxis(keyRotation, Vector3.right);
		// The angle is applied on top of the rod's initial orientation captured in StartInternal.
		this.GetComponent<Rigidbody>().MoveRotation(newRotation*startRot);
		oldRotation=keyRotation;
	       
		// Slides at 0.7 units per second toward the position set by FollowBall.
		this.GetComponent<Rigidbody>().MovePosition(Vector3.MoveTowards(transform.position, targetPosition, Time.fixedDeltaTime*0.7f));   
		
		
		
	}
	
	/// <summary>
	/// Finds the closest player to ball
	/// </summary>
	private void FindClosest() {
		
			// If no figure passes the range check, closest stays null and UpdateInternal returns
			// early. zDistance is written only for an accepted figure, so otherwise it keeps its
			// last value.
			minDistance = float.PositiveInfinity;
			closest = null;
			foreach(GameObject player in this.players) {
				if(Vector3.Distance(player.transform.position,  ball.transform.position)<minDistance) {
					
					
					float distance = (player.transform.position-ball.transform.position).magnitude;

					float xOffset = player.transform.position.x - ball.GetComponent<Rigidbody>().position.x;
					xOffset -= 0.1f;

					// A figure is a candidate only if the rod shift that lines it up with the ball
					// (offset 0.1) keeps the rod strictly between start and end.
					if(GetComponent<Rigidbody>().position.x-xOffset<end){
						if(GetComponent<Rigidbody>().position.x-xOffset>start){
								closest = player;
								minDistance = distance;
						zDistance = player.transform.position.z-ball.transform.position.z; 
							}
					}

				}
			}
			
	}
	
	/// <summary>
	/// Follows the ball.
	/// </summary>
	private void FollowBall() {
		// Shifts the rod by the x gap between the closest figure and the ball, clamped to
		// start..end.
		float x = closest.transform.position.x-ball.GetComponent<Rigidbody>().position.x;
		newPos = transform.position;
		newPos.x-=x;
		newPos.x = Mathf.Clamp(newPos.x, start, end);
		targetPosition = newPos;
	}
	
	/// <summary>
	/// Raises the change state event.
	/// </summary>
	public void onChangeState(AIState newState) {
		switch(newState) {
			case AIState.idle:
			case AIState.followBallIdle:
				// Rest offsets relative to the nearest full turn: -245 for idle, -15 for blocking.
				targetKeyRotation = nearestRestPoint-245;
			break;
			case AIState.blocking:
			case AIState.followBallBlock:
				targetKeyRotation = nearestRestPoint-15;
			break;
			case AIState.kicking:
				StartCoroutine( Kick() );
			break;
		}
	}
	
	
	/// <summary>
	/// Kick the ball back down
	/// </summary>
	public IEnumerator Kick() {
		// Winds up to +75, then after 0.2 s swings a full turn the other way. The rest point is
		// re-read at each step from the current angle. Returns to idle 1.2 s after the kick began.
		targetKeyRotation = nearestRestPoint+75;
		yield return new WaitForSeconds(0.2f);
		targetKeyRotation = nearestRestPoint-360;
		
		yield return new WaitForSeconds(1);
		state=AIState.idle;
	}

	
	
	
}
