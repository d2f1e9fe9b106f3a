using UnityEngine;

/// <summary>
/// Holds the last started instance in a static field; both static entry points do nothing.
/// </summary>
public class GoldenGoalController : MonoBehaviour
{
    public Material GoldMaterial;
    public Material NormalMaterial;
    public GameObject GoldenGoalHud;

    private static GoldenGoalController instance;

	void Start () {
	    instance = this;
	}
	
	void Update () {
	
	}

    public static void StartGoldenGoal()
    {
    }

    public static void StopGoldenGoal()
    {
    }
}
