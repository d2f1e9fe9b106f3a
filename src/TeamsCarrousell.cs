/*
 * Builds one textured plane per configured country under this object and scrolls the row sideways
 * with swipes. When motion stops, each shield eases toward a slot one third of a unit apart, laid
 * out from the first shield. The shield that lands at x 0 becomes the selected country, is
 * enlarged and is sent to GameBuilder every frame. The glow fades out during motion and back to
 * white at rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamsCarrousell : MonoBehaviour {
	public const float SHIELD_HEIGHT = 0.45f;
	public const float SHIELD_WIDTH = 0.3f;
	public GameObject glow;

	public Material materialForShields;

	public List<GameObject> shields;

	public float swipeDrag;

	public GameObject current;

	public Country currentCountry;
	
	float lastSwipe = 0;

	// Use this for initialization
	void Start () {
		lastSwipe = 0;
		swipeDrag = 0;
		shields = new List<GameObject>();
		for (int i = 0; i < ExternalConfig.Countries.Length; i++) {
			Country country = ExternalConfig.Countries[i];
			
			GameObject shield = GameObject.CreatePrimitive( PrimitiveType.Plane ); 
			shield.transform.parent = transform;
			shield.transform.localScale = new Vector3 (SHIELD_WIDTH, SHIELD_HEIGHT, 0);
			shield.transform.localPosition = Vector3.zero;
			shield.transform.localRotation = Quaternion.identity;
			// Shields start spread along world forward; the resting branch then pulls each one
			// toward its x slot beside the previous shield.
			shield.transform.position += Vector3.forward*3 * i + Vector3.up;
			Material m = new Material(materialForShields);
			shield.GetComponent<Renderer>().material = m;
			
			TeamSelectionButton button = shield.AddComponent(typeof(TeamSelectionButton)) as TeamSelectionButton;
			button.country = country;
			
			m.mainTexture = country.shieldTexture;
			
			shields.Add(shield);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (GameInput.swipeStarted()) {
			SoundsController.instance.playSFX(SFX.swipe);
		}


		if (GameInput.isSwiping()) {
			// Swipe delta is scaled by screen width, so a 100-pixel drag on an 800-pixel screen
			// moves the row 0.5 units in that frame.
			lastSwipe = GameInput.deltaSwipe().x * 4 / Screen.width;

		} else if (lastSwipe != 0) {
			// After the finger lifts, the last step shrinks by one unit per second, which carries
			// the row on briefly.
			lastSwipe = Mathf.MoveTowards(lastSwipe, 0, Time.deltaTime);
		}

		if (lastSwipe != 0 || GameInput.isSwiping()) { 
			glow.GetComponent<Renderer>().material.color = Color.Lerp(glow.GetComponent<Renderer>().material.color, Color.clear, Time.deltaTime * 10); 
			current = null;
			// Scrolling is skipped once the first shield is right of center or the last is left of
			// it, so neither end of the row passes the center.
			if (shields[0].transform.localPosition.x > 0) { return; }
			if (shields[shields.Count - 1].transform.localPosition.x < 0) { return; }
			
			foreach (GameObject shield in shields ) {
				Vector3 pos = shield.transform.localPosition;
				pos.x += lastSwipe;
				shield.transform.localPosition = pos;
			}
		} else {
			glow.GetComponent<Renderer>().material.color = Color.Lerp(glow.GetComponent<Renderer>().material.color, Color.white, Time.deltaTime * 10); 
			//WHEN SWIPE ENDS
			for (int i=0;i< shields.Count;i++) {
				GameObject shield = shields[i];
				
				Vector3 newPos;
				
				if (i == 0) {
					newPos = shield.transform.localPosition;
					// With 5 shields the first one is clamped between -1.333 and 0, which lets any
					// shield reach the center slot.
					newPos.x = Mathf.Clamp(newPos.x, (1 - shields.Count) / 3f, 0);
				} else {
					newPos = shields[i - 1].transform.localPosition + new Vector3(0.333f, 0, 0);
				}
				
				// Snaps to the nearest third, so -0.4 becomes round(-1.2)/3 = -0.333, and a shield
				// near the center becomes exactly 0.
				newPos.x = Mathf.Round(newPos.x*3) / 3;
				Vector3 newScale;
				if (newPos.x == 0) { 
					TeamSelectionButton button = shield.GetComponent(typeof(TeamSelectionButton)) as TeamSelectionButton;
					GameBuilder.SetPlayerCountry(button.country);

					currentCountry = button.country;
					current = shield;
					newScale = new Vector3(SHIELD_WIDTH, SHIELD_HEIGHT, 0) * 1.2f;
				} else {
					newScale = new Vector3(SHIELD_WIDTH, SHIELD_HEIGHT, 0);
				}
				// Scale eases at 0.5 units per second and position at 2 units per second, so the
				// snap animates over several frames.
				shield.transform.localScale = Vector3.MoveTowards(shield.transform.localScale, newScale, Time.deltaTime * 0.5f);
				shield.transform.localPosition = Vector3.MoveTowards(shield.transform.localPosition, newPos, Time.deltaTime * 2.0f);
			}	
		}
	}
}
