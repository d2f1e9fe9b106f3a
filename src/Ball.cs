using UnityEngine;

/// <summary>
/// Marks the ball; ServePoint switches its trail off while it waits to be served.
/// </summary>
public class Ball : MonoBehaviour {
	public TrailRenderer trailRenderer;
}
