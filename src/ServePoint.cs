/*
 * Puts the ball on this point and holds it there with zero velocity until the serve time. It then
 * plays the start sound and pushes the ball along direction plus a random spread on each axis.
 */
using UnityEngine;
using System.Collections;

public class ServePoint : MonoBehaviour {
	public Vector3 direction;
	public Vector3 randomAdd;

	public float edgePull;

	Ball ball;
	float timeToServe = 0;
	
	public void Serve(Ball ball, float waitTime) {
		// waitTime is an absolute Time.time value; the ball stays held until Time.time passes it.
		this.timeToServe = waitTime;
		this.ball = ball;
		ball.transform.position = transform.position;
		ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
		StartCoroutine(LaunchBall());
	}
	
	public void Serve(Ball ball) {
		// Makes the serve time two seconds from now.
		Serve(ball, Time.time + 2);
	}
	
	public IEnumerator LaunchBall() {
		ball.trailRenderer.enabled = false;
		yield return new WaitForEndOfFrame();
		ball.GetComponent<Rigidbody>().Sleep();
		
		while (timeToServe > Time.time) {
			ball.transform.position = transform.position;
			ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
			yield return new WaitForFixedUpdate();
		}
		
		SoundsController.instance.playSFX(SFX.start);
		Vector3 forceToAdd = direction;
		// Each axis gets an offset between minus and plus half of randomAdd, scaled by edgePull.
		// For example, randomAdd.x 2 with edgePull 1 adds between -1 and 1.
		forceToAdd.x += (randomAdd.x * Random.value - (randomAdd.x / 2) ) * edgePull;
		forceToAdd.y += (randomAdd.y * Random.value - (randomAdd.y / 2) ) * edgePull;
		forceToAdd.z += (randomAdd.z * Random.value - (randomAdd.z / 2) ) * edgePull;
		
		ball.GetComponent<Rigidbody>().AddForce(forceToAdd);
		ball.trailRenderer.enabled = true;
	}
}
