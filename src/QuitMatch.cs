/*
 * A pause dialog that sets timeScale to 0 while shown. Taps are raycast from the HUD camera: close
 * or no hides the dialog, while yes records a 0–1 surrender, stops the match clock, shows the
 * game-over screen and hides.
 */
using UnityEngine;
using System.Collections;

public class QuitMatch : MenuScreen {
	public Collider closeButton;
	public Collider yesButton;
	public Collider noButton;

	void Update() {
		if (GameInput.isTaping()) {

			RaycastHit hit = new RaycastHit();
			Ray ray = HudCamera.current.ScreenPointToRay(GameInput.GetLastKnowCursorPosition());
			if (Physics.Raycast(ray, out hit)){
				Debug.Log(hit.collider.name);
				
				// Both buttons give the same result: a click sound and the dialog hides, which
				// resumes time.
				if ((hit.collider == closeButton || hit.collider == noButton)) {
					SoundsController.instance.playSFX(SFX.button);
					StartCoroutine(Hide());
				}
				
				if (hit.collider == yesButton) {
					GameBuilder.EndMatch(0, 1, "surrender");

					// Cleared here so the ScoreKeeper clock and evalGoals stop at once.
					ScoreKeeper.gameRunning = false;
					MenuController.ShowGameOverScreen();
					StartCoroutine(Hide());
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
