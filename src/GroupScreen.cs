/*
 * Group-stage screen. OnShow covers it with the loading overlay, paints the background and shield
 * from the player's country, and sets the shared menu buttons. It hides the overlay after one
 * second. Update handles taps by raycasting against the four button colliders.
 */
using UnityEngine;
using System.Collections;

public class GroupScreen : MenuScreen {
	public Renderer background;
	public Renderer shield;
	public Collider OptionsButton;
	public Collider LeaderboardButton;
	public Collider Back;
	public Collider StartButton;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (GameInput.isTaping()) {
			RaycastHit hit = new RaycastHit();
			Ray ray = HudCamera.current.ScreenPointToRay(GameInput.GetCursorPosition());
			if (Physics.Raycast(ray, out hit)) {
				if (hit.collider == OptionsButton) {
					MenuController.ShowSettings();	
				}
				if (hit.collider == LeaderboardButton) {
				}
				if (hit.collider == StartButton) {
					MenuController.ShowVersusScreen();
				}
				if (hit.collider == Back) {
					MenuController.ShowTeamSelection();
				}
			}
		}
	}

	public override IEnumerator OnShow(){
		MenuController.ShowLoading ();
		// Loading is shown before this first yield, so the overlay is up while the textures
		// change.
		yield return new WaitForEndOfFrame ();
		background.material.mainTexture = GameBuilder.GetPlayerCountry().groupTexture;
		shield.material.mainTexture = GameBuilder.GetPlayerCountry().shieldTexture;
        MenuButtons.ShowLeaderboardButton();
        MenuButtons.ShowOptionsButton();
        // Once the world cup has started the Back button is hidden, so team selection can't be
        // reached from here.
        if (Main.progress.worldCupStarted) {
            MenuButtons.HideBackButton();
        } else {
            MenuButtons.ShowBacksButton();
        }
        MenuButtons.ShowStartButton();
        yield return new WaitForSeconds(1.0f);
        MenuController.HideLoading();
	}
}
