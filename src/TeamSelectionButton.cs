/*
 * Tags a carousel shield with its country; Select only returns to the main menu.
 */
using UnityEngine;

public class TeamSelectionButton : MonoBehaviour {

	public Country country;
	
	public void Select() {
		MenuController.ShowMainMenu();
	}
}
