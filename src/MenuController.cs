/*
 * Screen switcher reached through a static instance set in Awake. ShowMenu hides the current
 * screen, makes the requested one current and runs its Show coroutine. Overlays such as loading,
 * settings and quit go through ShowMenuOnTop, which shows them without touching current. Hiding an
 * overlay therefore leaves the screen underneath in place. A button sound plays when a change
 * happens on a tap frame.
 */
using System.Collections;

using UnityEngine;

public class MenuController : MonoBehaviour {
    public static MenuController instance;
    public MenuScreen mainMenu;
	public MenuScreen loadingScreen;
	public MenuScreen teamSelection;
    public MenuScreen groupScreen;
    public MenuScreen versusScreen;
    public MenuScreen hudScreen;
    public MenuScreen gameOverScreen;
    public MenuScreen settingsScreen;
    public MenuScreen quitGameScren;
    public MenuScreen fixtureScreen;

	MenuScreen current;
	MenuScreen next;

    void Awake()
    {
        instance = this;
    }

    public void ShowMenu(MenuScreen menu) {
		// next only hands the screen over: InternalShowNext moves it to current and clears it.
		next = menu;
		StartCoroutine(InternalShowNext());
	}

	public void ShowMenuOnTop (MenuScreen menu) {
		if (GameInput.isTaping()) {
			SoundsController.instance.playSFX(SFX.button);
		}
		StartCoroutine (menu.Show ());
	}

	public void HideMenu (MenuScreen menu) {
		StartCoroutine (menu.Hide ());
	}
	
	public IEnumerator InternalShowNext() {
		// HideMenu starts its own coroutine and returns at once, so the old screen's OnHide and
		// the new screen's Show run side by side.
		HideCurrentMenu ();
		current = next;
		next = null;
		if (GameInput.isTaping()) {
			SoundsController.instance.playSFX(SFX.button);
		}
		yield return StartCoroutine (current.Show ());
	}

	public void HideCurrentMenu() {
		if (current != null) {
			HideMenu (current);
		}
		current = null;
	}

	public static void Hide () {
		instance.HideCurrentMenu ();
	}

	public static void ShowMainMenu () {
		instance.ShowMenu (instance.mainMenu);
	}

	public static void ShowTeamSelection () {
		instance.ShowMenu (instance.teamSelection);
	}

    public static void ShowLoading()
    {
		instance.ShowMenuOnTop(instance.loadingScreen);
	}

	public static void ShowSettings()
	{
		instance.ShowMenuOnTop(instance.settingsScreen);
	}

	public static void ShowQuitGame()
	{
		instance.ShowMenuOnTop(instance.quitGameScren);
	}

	/// <summary>
	/// HideLoading hides the overlay directly and leaves current unchanged.
	/// </summary>
	public static void HideLoading() {
		instance.HideMenu (instance.loadingScreen);
	}

    public static void ShowGroupScreen()
    {
        instance.ShowMenu(instance.groupScreen);
    }

    public static void ShowVersusScreen()
    {
        instance.ShowMenu(instance.versusScreen);
    }

    public static void ShowHUDScreen()
    {
        instance.ShowMenu(instance.hudScreen);
    }

    public static void ShowGameOverScreen()
    {
        instance.ShowMenu(instance.gameOverScreen);
    }

    public static void ShowGameFixtureScreen()
    {
        instance.ShowMenu(instance.fixtureScreen);
    }
}
