/*
 * Plays the configured sound effect through the shared SoundsController when the assigned object
 * either collides with this object's collider or enters it as a trigger; any other object is
 * ignored.
 */
using UnityEngine;

public class PlaySoundOnCollission : MonoBehaviour {
	public SFX sound;
	public GameObject collideWith;

	// Use this for initialization
	void Start () {
	
	}
	
	public void OnCollisionEnter(Collision col) {
		if (col.gameObject == collideWith) {
			SoundsController.instance.playSFX(sound);
		}
	}

	public void OnTriggerEnter(Collider col) {
		if (col.gameObject == collideWith) {
			SoundsController.instance.playSFX(sound);
		}
	}
}
