/*
 * Watches a target and, when it lies outside this object's collider bounds, moves it after 0.2
 * seconds to the closest point on those bounds, unless it came back by itself.
 */
using UnityEngine;
using System.Collections;

public class KeepObjectOnBounds : MonoBehaviour {

	public GameObject target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (target.transform.position != GetComponent<Collider>().ClosestPointOnBounds(target.transform.position)) {
			// A new coroutine starts on every frame the target stays outside, so several may be
			// waiting at once.
			StartCoroutine(BringBack (.2f));
		}
	}
	
	IEnumerator BringBack(float seconds){
		yield return new WaitForSeconds (seconds);
		if (target.transform.position != GetComponent<Collider>().ClosestPointOnBounds(target.transform.position)) {
			target.transform.position = GetComponent<Collider>().ClosestPointOnBounds(target.transform.position);
		}
	}
}
