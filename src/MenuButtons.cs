/*
 * Holds the shared Options, Leaderboard, Back and Start button colliders. Awake stores the scene
 * instance in a static field, so screens can show or hide each button by toggling its GameObject.
 * Any static call made before Awake finds instance unset.
 */
using UnityEngine;

public class MenuButtons : MonoBehaviour {
	public Collider OptionsButton;
	public Collider LeaderboardButton;
    public Collider Back;
    public Collider StartButton;
    private static MenuButtons instance;

    void Awake() {
        instance = this;
    }
	public static void ShowOptionsButton(){
		instance.OptionsButton.gameObject.SetActive (true);
	}
	public static void HideOptionsButton(){
		instance.OptionsButton.gameObject.SetActive (false);
	}
	public static void ShowLeaderboardButton(){
		instance.LeaderboardButton.gameObject.SetActive (true);
	}
	public static void HideLeaderboardButton(){
		instance.LeaderboardButton.gameObject.SetActive (false);
	}

    /// <summary>
    /// ShowBacksButton is the counterpart of HideBackButton.
    /// </summary>
    public static void ShowBacksButton()
    {
        instance.Back.gameObject.SetActive(true);
    }

    public static void HideBackButton()
    {
        instance.Back.gameObject.SetActive(false);
    }

    public static void ShowStartButton()
    {
        instance.StartButton.gameObject.SetActive(true);
    }

    public static void HideStartButton()
    {
        instance.StartButton.gameObject.SetActive(false);
    }
}
