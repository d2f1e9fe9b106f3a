/*
 * In-game HUD: on show it hides the goal message, fills shields and country codes for player and
 * opponent from GameBuilder, and hides the menu buttons. While the game runs, it copies the score
 * and timer from ScoreKeeper every frame. Taps on its colliders open settings, cycle the camera or
 * ask to quit.
 */
using UnityEngine;
using System.Collections;

public class GameHud : MenuScreen {
	
	public TextMesh timer;
	public TextMesh playerGoals;
	public TextMesh playerName;
	public TextMesh opponentGoals;
	public TextMesh opponentName;
	public Renderer playerShield;
	public Renderer opponentShield;
	public Collider options;
	public Collider cameraButton;
	public Collider quitButton;
	public GameObject GoalMessage;
	
	public override IEnumerator OnShow() {
		
		GoalMessage.SetActive(false);
		MenuController.ShowLoading();
		
		yield return new WaitForEndOfFrame();
		
		// Works on each renderer's own material, so the shared material assets and other renderers
		// using them stay unchanged.
		playerShield.material.mainTexture = GameBuilder.GetPlayerCountry().shieldTexture;
		opponentShield.material.mainTexture = GameBuilder.GetOpponentCountry().shieldTexture;
		
		playerName.text = GameBuilder.GetPlayerCountry().countryCode;
		opponentName.text = GameBuilder.GetOpponentCountry().countryCode;
		
		MenuButtons.HideLeaderboardButton();
		MenuButtons.HideOptionsButton();
		MenuButtons.HideBackButton();
		MenuButtons.HideStartButton();
		
		
		// Keeps the loading overlay up for one more second after the HUD is filled.
		yield return new WaitForSeconds(1);
		
		MenuController.HideLoading();


	}
	
	public void ShowGoal() {
			// Each goal starts its own coroutine, so a second goal within two seconds can be
			// hidden early when the first coroutine ends.
			StartCoroutine(ShowGoalAsync());
	}
	
	IEnumerator ShowGoalAsync() {
		GoalMessage.SetActive(true);
		yield return new WaitForSeconds(2);
		GoalMessage.SetActive(false);
	}
	
	void Update () {
		
		if(ScoreKeeper.gameRunning) {
			// The player's score is read from the server side and the opponent's from the client
			// side.
			playerGoals.text = ScoreKeeper.instance.serverGoals.ToString();
			opponentGoals.text = ScoreKeeper.instance.clientGoals.ToString();
			
			timer.text = ScoreKeeper.instance.timerText;
			
		}
		
		
		
		if(GameInput.isTaping()) {
			RaycastHit hitInfo = new RaycastHit();
			Ray ray = HudCamera.current.ScreenPointToRay(GameInput.GetCursorPosition());
			if (Physics.Raycast(ray, out hitInfo))
			{
				
				if(hitInfo.collider==options) {
					MenuController.ShowSettings();
				}
				if(hitInfo.collider==cameraButton) {
					CameraController.NextCam();
				}
				if(hitInfo.collider==quitButton) {
					MenuController.ShowQuitGame();
				}
				
				
			}
	
		}
	} 
}
