/*
 * Keeps a 3D button pinned to a viewport position in front of the HUD camera each frame, and shows
 * the pressed texture only while the current touch is on its own collider.
 */
using UnityEngine;

public class Button3D : MonoBehaviour {
	
	
	public float xPos;
	public float yPos;
	public Vector3 offset;
	
	public Texture2D texture;
	public Texture2D pressedTexture;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// xPos and yPos are viewport fractions (0 to 1 across the screen); 9 is the distance in
		// front of the HUD camera where the button is placed.
		Vector3 viewportPoint=new Vector3(xPos, yPos, 9);
		transform.position = HudCamera.current.ViewportToWorldPoint(viewportPoint)+offset;
		
		
		
		if( GameInput.isTouching() && GameInput.touchingCollider == this.GetComponent<Collider>() ) {
			GetComponent<Renderer>().material.mainTexture = pressedTexture;
		} else {
			GetComponent<Renderer>().material.mainTexture = texture;
		}
		
	}	
	

	void OnGUI () {
		
	} 
}
