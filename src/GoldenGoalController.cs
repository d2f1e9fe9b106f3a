using UnityEngine;

/// <summary>
/// Holds the last started instance in a static field; during golden goal its HUD shows and its
/// renderer wears GoldMaterial.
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
        instance.GoldenGoalHud.SetActive(true);
        instance.GetComponent<Renderer>().material = instance.GoldMaterial;
    }

    public static void StopGoldenGoal()
    {
        instance.GoldenGoalHud.SetActive(false);
        instance.GetComponent<Renderer>().material = instance.NormalMaterial;
    }
}
