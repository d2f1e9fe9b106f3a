/*
 * A pause menu that sets timeScale to 0 while shown and routes taps, raycast from the HUD camera,
 * to its buttons. The sound and music toggles write to SoundsController, and the controls toggle
 * flips a static flag. Each toggle's renderer is shown while its setting is on, so the icon
 * reflects the current state.
 */
using UnityEngine;
using System.Collections;

public class SettingsScreen : MenuScreen {
	public Collider closeButton;

	public Collider soundsToggle;
	public Collider musicToggle;


	public Collider controlsToggle;

	public Collider contactUS;

	public Collider facebookLogin;

	bool sound = true;
	bool music = true;
	
	/// <summary>
	/// Static, so other scripts can read it without finding this screen.
	/// </summary>
	public static bool invertControls = false;
	
	public void Start() {
		// Reads SoundsController.instance, which is set in its Awake, so that controller must
		// already exist in the scene.
		sound = SoundsController.instance.soundsEnabled;
		music = SoundsController.instance.musicEnabled;
	}

	// Update is called once per frame
	void Update () {
		if (GameInput.isTaping()) {

			RaycastHit hit = new RaycastHit();
			Ray ray = HudCamera.current.ScreenPointToRay(GameInput.GetLastKnowCursorPosition());
			if (Physics.Raycast(ray, out hit)){
				Debug.Log(hit.collider.name);
				
				if (hit.collider == closeButton) {
					Debug.Log ("closing settings");
					SoundsController.instance.playSFX(SFX.button);
					StartCoroutine(Hide());
				}
				
				if (hit.collider == soundsToggle) {
					SoundsController.instance.playSFX(SFX.button);
					// The local copy and the controller are flipped together, so a later tap
					// toggles from the current value.
					sound = !sound;
					hit.collider.GetComponent<Renderer>().enabled = sound;
					SoundsController.instance.soundsEnabled = sound;
				}
				
				if (hit.collider == musicToggle) {
					SoundsController.instance.playSFX(SFX.button);
					music = !music;
					SoundsController.instance.musicEnabled = music;
					hit.collider.GetComponent<Renderer>().enabled = music;
				}
				
				if (hit.collider == controlsToggle) {
					SoundsController.instance.playSFX(SFX.button);
					// This setting lives only in this static field and is not stored in
					// SoundsController.
					invertControls = !invertControls;
					hit.collider.GetComponent<Renderer>().enabled = invertControls;
				}
				
				if (hit.collider == contactUS) {
					SoundsController.instance.playSFX(SFX.button);
					Debug.Log ("Contact Us");
				}
				
				if (hit.collider == facebookLogin) {
					SoundsController.instance.playSFX(SFX.button);
					Debug.Log ("Facebook login");
				}
			}
		}
	}
	
	public override IEnumerator OnShow() {
		Time.timeScale = 0;
		yield return new WaitForEndOfFrame();
	}
	
	public override IEnumerator OnHide() {
		Time.timeScale = 1;
		yield return new WaitForEndOfFrame();
	}
}
