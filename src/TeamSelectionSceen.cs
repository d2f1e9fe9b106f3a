/*
 * A team-picking menu. On show, it covers a one-second pause with the loading screen while the
 * shared menu buttons appear. Each frame it routes taps to settings, start or back, and shows the
 * centered carousel country's name in capitals.
 */
using UnityEngine;
using System.Collections;

public class TeamSelectionSceen : MenuScreen {
	public Collider OptionsButton;
	public Collider LeaderboardButton;
	public Collider Back;
	public Collider StartButton;
	public TextMesh SelectedName;

	public TeamsCarrousell Carrousell;

	public override IEnumerator OnShow() {
		MenuController.ShowLoading ();

		yield return new WaitForEndOfFrame();

		MenuButtons.ShowLeaderboardButton();
		MenuButtons.ShowOptionsButton();
		MenuButtons.ShowBacksButton();
		MenuButtons.ShowStartButton();

		yield return new WaitForSeconds (1.0f);

		MenuController.HideLoading ();

	}
	
	void Update() {
		if (GameInput.isTaping()) {
			RaycastHit hit = new RaycastHit();

			Ray ray = HudCamera.current.ScreenPointToRay(GameInput.GetLastKnowCursorPosition());
			if (Physics.Raycast(ray, out hit)){
				if (hit.collider == OptionsButton) { MenuController.ShowSettings();}
				if (hit.collider == StartButton) {
					// Progress is reset before the next match loads, so the first match comes from
					// fresh group data.
					Main.progress.StartProgress();
					GameBuilder.LoadNextMatch();
					MenuController.ShowGroupScreen();
				}
				if (hit.collider == Back) { MenuController.ShowMainMenu();}

			}
		}
		// currentCountry stays null until the carousel first settles a shield at the center.
		if (Carrousell.currentCountry != null) {
			SelectedName.text = Carrousell.currentCountry.name.ToUpper();
		}
	}
}
