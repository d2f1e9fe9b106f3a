/*
 * Fixture menu screen: on show it waits one frame under the loading overlay, shows the
 * leaderboard, options and start buttons and hides back. Each tap is raycast from the HUD camera;
 * options opens settings and start opens the versus screen.
 */
using UnityEngine;
using System.Collections;

public class FixtureScreen : MenuScreen {
	
	public Collider OptionsButton;
	public Collider LeaderboardButton;
	public Collider StartButton;

	public override IEnumerator OnShow() {
		
		MenuController.ShowLoading();
		yield return new WaitForEndOfFrame();
		
		
		
		MenuButtons.ShowLeaderboardButton();
		MenuButtons.ShowOptionsButton();
		MenuButtons.HideBackButton();
		MenuButtons.ShowStartButton();
		
		
		MenuController.HideLoading();

	}
	
	void Update () {
		if(GameInput.isTaping()) {
			RaycastHit hitInfo = new RaycastHit();
			Ray ray = HudCamera.current.ScreenPointToRay(GameInput.GetCursorPosition());
			// Only the first collider hit is checked, so a button behind another collider does not
			// respond.
			if (Physics.Raycast(ray, out hitInfo))
			{
				
				if(hitInfo.collider==OptionsButton) {
					MenuController.ShowSettings();
				}
				
				if(hitInfo.collider==LeaderboardButton) {
				}
				
				if(hitInfo.collider==StartButton) {
					MenuController.ShowVersusScreen();
				}
			}
		}
	}
}
