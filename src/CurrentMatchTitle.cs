/*
 * Each time it is enabled, loads the current match's title texture from Resources and puts it on
 * its renderer.
 */
using UnityEngine;

public class CurrentMatchTitle : MonoBehaviour {

	public GameObject target;
	void Update () {
	
	}
	
	void OnEnable() {
		var titleTexture = Resources.Load("Texturas/UI/Versus/"+Main.progress.GetCurrentMatchTitle()) as Texture2D;
		GetComponent<Renderer>().material.mainTexture = titleTexture;
		print("Enabled matchTitle");
	}
}
