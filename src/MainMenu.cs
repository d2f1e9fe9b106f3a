/*
 * Title screen. OnShow starts the music, covers the screen with the loading overlay, hides the
 * shared buttons and re-enables input after half a second. Update quits on Escape. It reacts to
 * taps through GameInput.touchingCollider instead of its own raycast.
 */
using UnityEngine;	
using System.Collections;	
	
public class MainMenu : MenuScreen {
	public Collider OptionsButton;
	public Collider LeaderboardButton;
	public Collider StartButton;

	public override IEnumerator OnShow(){
        SoundsController.instance.playMusic(MUSIC.gameMusic);
        MenuController.ShowLoading ();
		yield return new WaitForEndOfFrame ();
		// enabledInput stays false through the half-second wait and is set back once loading
		// hides.
		enabledInput = false;
		MenuButtons.HideLeaderboardButton ();
		MenuButtons.HideOptionsButton ();
		MenuButtons.HideBackButton ();
		MenuButtons.HideStartButton ();
		yield return new WaitForSeconds (.5f);
		MenuController.HideLoading ();
		enabledInput = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		if (GameInput.isTaping ()) {
			if (GameInput.touchingCollider == OptionsButton) {
				MenuController.ShowSettings();	
			}
			if (GameInput.touchingCollider == LeaderboardButton) {
			}
			if (GameInput.touchingCollider == StartButton) {
				enabledInput = false;
				MenuController.ShowLoading ();
				MenuController.ShowTeamSelection();	
			}
		}
	}
}
