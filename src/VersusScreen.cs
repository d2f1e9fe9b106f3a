using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the stage title while the countdown runs, then the HUD, and starts play. From here on the
/// cup counts as started.
/// </summary>
public class VersusScreen : MenuScreen {

	public override IEnumerator OnShow() {
		Main.progress.worldCupStarted = true;
		MenuButtons.HideLeaderboardButton();
		MenuButtons.HideOptionsButton();
		MenuButtons.HideBackButton();
		MenuButtons.HideStartButton();
		SoundsController.instance.playMusic(MUSIC.matchBackground);
		CountDown.instance.Count();
		yield return new WaitForSeconds(CountDown.instance.from);
		MenuController.ShowHUDScreen();
		ScoreKeeper.instance.BeginGame();
	}
}
