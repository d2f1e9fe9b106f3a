/*
 * Startup creates the input host, fresh progress and the main menu; ResetProgress clears every
 * fixture slot before replacing progress.
 */
using UnityEngine;

public class Main : MonoBehaviour {
	public static PlayerGameProgress progress;
	
	// Use this for initialization
	void Start () {
		GameInput.Init ();
		progress = new PlayerGameProgress ();
		MenuController.ShowMainMenu ();
	}

	public static void ResetProgress(){
		MatchRenderer.ResetAll ();
		progress = new PlayerGameProgress ();
	}
}
