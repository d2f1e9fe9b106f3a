/*
 * Draws one fixture slot, chosen by id. Each instance adds itself to a static list on Start, so
 * ResetAll can clear every slot when progress resets. Update keeps polling
 * Main.progress.GetFixtureMatch. Once a match exists it fills shields and names; until then they
 * stay hidden. The slot whose match id equals GameBuilder's current match pulses its shields.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchRenderer : MonoBehaviour {
	public string id;
	public Renderer shield1;
	public Renderer shield2;
	public TextMesh title;
	public TextMesh name1;
	public TextMesh name2;
	public Match match;
	bool inited;
	public static List<MatchRenderer> instances;
	Vector3 startScale = new Vector3();
	// Use this for initialization
	void Start () {
		// The shield scale is captured before any pulsing so resetScale can restore it.
		startScale = shield1.transform.localScale;
		if (instances == null) {
			instances = new List<MatchRenderer>();
		}
		instances.Add(this);
		Reset ();
	}

	void OnDestroy () {
		if (instances != null) {
			instances.Remove(this);
		}
	}

	public void Reset() {
		// Clearing inited makes the next Update fetch the fixture again.
		inited = false;
		match = null;
	}

	public static void ResetAll() {
		if (instances != null && instances.Count > 0) {
			foreach (MatchRenderer matchRenderer in instances) {
				if (matchRenderer != null) {
					matchRenderer.Reset();
				}
			}
		}
	}

	// Update is called once per frame
	public void Update () {
		if (!inited) {
			match = Main.progress.GetFixtureMatch(id);
			if (match != null) {
				inited = true;
				shield1.enabled = true;
				shield2.enabled = true;
				name1.GetComponent<Renderer>().enabled = true;
				name2.GetComponent<Renderer>().enabled = true;
				shield1.material.mainTexture = match.c1.shieldTexture;
				shield2.material.mainTexture = match.c2.shieldTexture;
				name1.text = match.c1.countryCode;
				name2.text = match.c2.countryCode;
			} else {
				shield1.enabled = false;
				shield2.enabled = false;
				name1.GetComponent<Renderer>().enabled = false;
				name2.GetComponent<Renderer>().enabled = false;
			}
			title.text = "GAME " + id;
		}
		if (match != null && GameBuilder.GetCurrentMatch () != null && GameBuilder.GetCurrentMatch ().id == match.id) {
			// PingPong(Time.time*0.6, 0.2) rises from 0 to 0.2 and back, so the scale runs from
			// 1.0 to 1.2 times startScale, one full cycle every 0.4/0.6 ≈ 0.67 seconds.
			shield1.transform.localScale = startScale * (1 + Mathf.PingPong (Time.time * 0.6f, 0.2f));
			shield2.transform.localScale = startScale * (1 + Mathf.PingPong (Time.time * 0.6f, 0.2f));
		} else {
			resetScale();
		}
	}
	public void resetScale() {
		shield1.transform.localScale = startScale;
		shield2.transform.localScale = startScale;
	}
}
