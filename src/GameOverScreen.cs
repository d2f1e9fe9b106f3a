/*
 * Result screen shown after a match. OnShow starts an interstitial ad, settles the outcome through
 * GameBuilder and sets the flag and result textures. It waits one second before Update may react
 * to the mouse. Update raycasts while the button is held and routes to the group, fixture, HUD or
 * main menu screen, depending on win, stage and progress. listenClicks is what keeps a press still
 * held from the match from hitting a button at once.
 */
using UnityEngine;
using System.Collections;

public class GameOverScreen : MenuScreen {

	public Renderer flag;
	public Renderer result;

	public Texture2D winner;
	public Texture2D cupWinner;
    public Texture2D cupWinnerIOS;
    public Texture2D loser;
	public Collider continueButton;
    public Collider retryButton;
    public Collider quitButton;
	public bool listenClicks;

	void Update() {
		// Input.GetMouseButton is true on every frame the button is held, not just on a tap frame,
		// so this check repeats while it stays down.
		if (listenClicks && Input.GetMouseButton(0)) {
			RaycastHit hit = new RaycastHit();
			Ray ray = HudCamera.current.ScreenPointToRay(GameInput.GetCursorPosition());
			if (Physics.Raycast(ray, out hit)) {
				if (hit.collider == continueButton) {
                    SoundsController.instance.playMusic(MUSIC.gameMusic);
                    // Win: a group match leads to the group screen; otherwise a finished final
                    // resets progress and shows the main menu, and any other knockout match shows
                    // the fixture screen.
                    if (GameBuilder.winner) {
                        if (GameBuilder.GetCurrentMatch().isGroup) {
                            MenuController.ShowGroupScreen();
                        }
                        else {
                            // isFinal is read from finishedMatch, the match just played.
                            if (GameBuilder.finishedMatch.isFinal) {
                                Main.ResetProgress();
                                MenuController.ShowMainMenu();
                            }
                            else {
                                MenuController.ShowGameFixtureScreen();
                            }
                        }
                    }
                    else {

                        // Loss: without passing classification, with no current match, or in a
                        // final, progress resets and the main menu shows; otherwise the group or
                        // fixture screen follows.
                        if (!Main.progress.passedClassification || GameBuilder.GetCurrentMatch() == null || GameBuilder.GetCurrentMatch().isFinal) {
                            Main.ResetProgress();
                            MenuController.ShowMainMenu();
                        }
                        else {
                            if (GameBuilder.GetCurrentMatch().isGroup) {
                                MenuController.ShowGroupScreen();
                            }
                            else {
                                if (Main.progress.passedClassification) {
                                    MenuController.ShowGameFixtureScreen();
                                }
                                else {
                                    Main.ResetProgress();
                                    MenuController.ShowMainMenu();
                                }
                            }
                        }
                    }
                } if (hit.collider == retryButton) {
                    ReplayMatch();
                    MenuController.ShowHUDScreen();
                }
                if (hit.collider == quitButton) {
                    Main.ResetProgress();
                    MenuController.ShowMainMenu();
                }
			}
		}
	}

    public void ReplayMatch() {
        GameBuilder.ReplayMatch();
    }

    public void CloseMatch() {
        GameBuilder.CloseMatch();
    }
	
	public override IEnumerator OnShow (){
        UM_AdManager.instance.StartInterstitialAd();
        
        Debug.Log("YAME AL INTERSTITIAL");
        // On a win the match is closed and the next one loaded before the textures are chosen;
        // retry and quit are hidden, leaving only continue.
        if (GameBuilder.winner) {
            CloseMatch();
            GameBuilder.LoadNextMatch();
            SoundsController.instance.playSFX(SFX.win);
            retryButton.gameObject.SetActive(false);
            quitButton.gameObject.SetActive(false);
        } else {
            retryButton.gameObject.SetActive(true);
            quitButton.gameObject.SetActive(true);
            SoundsController.instance.playSFX(SFX.lose);
        }
        // Clicks stay ignored until the one-second wait below ends.
        listenClicks = false;
		flag.material.mainTexture =  GameBuilder.GetPlayerCountry().flagTexture;
		if (GameBuilder.winner) {
            if (GameBuilder.finishedMatch.isFinal) {
                // A won final shows the cup texture, with a separate texture on iPhone.
                if (Application.platform == RuntimePlatform.IPhonePlayer) {
                    result.material.mainTexture = cupWinnerIOS;
                } else {
                    result.material.mainTexture = cupWinner;

				}
			} else {
				result.material.mainTexture = winner;
			}
		} else {
			result.material.mainTexture = loser;
		}
		MenuController.HideLoading ();
		yield return new WaitForSeconds(1.0f);
		listenClicks = true;
	}
}
