/*
 * Shows a whole-number countdown from "from" on a text mesh after Count is called, and hides the
 * renderer once the time runs out.
 */
using UnityEngine;

public class CountDown : MonoBehaviour {

	public TextMesh textMesh;
	
	public int from;
	
	public static CountDown instance;
	private float actualCurrent;
	
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		if(actualCurrent>0) {
			// Rounds up, so 2.3 seconds left shows as 3, and the last visible number is 1.
			textMesh.text = Mathf.CeilToInt(actualCurrent).ToString();
			actualCurrent-=Time.deltaTime;
		} else {
			GetComponent<Renderer>().enabled=false;
		}
	}
	
	public void Count() {
		actualCurrent=from;
		GetComponent<Renderer>().enabled=true;
	}
}
