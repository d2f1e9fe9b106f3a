using UnityEngine;

/// <summary>
/// Rocks the object around its start rotation by Amplitude times a sine.
/// </summary>
public class Oscilate : MonoBehaviour {
	public Vector3 Amplitude;
	public float Speed;
	Quaternion startRotation;

	// Use this for initialization
	void Start () {
		startRotation = this.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		Quaternion rot = this.transform.rotation;
		// (0.5 − sin) × 2 spans −1 to 3, so with Amplitude 10 the angle moves between −10 and 30
		// degrees.
		rot.eulerAngles = Amplitude * (0.5f - Mathf.Sin (Time.time * Speed)) * 2f;
		this.transform.rotation = rot * startRotation;
	}
}
