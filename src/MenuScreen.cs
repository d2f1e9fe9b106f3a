/*
 * Base for screens: Show activates the object and waits for OnShow, and Hide runs OnHide and then
 * deactivates. Hide does nothing when the object is inactive in the hierarchy. By default OnShow
 * and OnHide wait for the end of one frame.
 */
using UnityEngine;
using System.Collections;

public class MenuScreen : MonoBehaviour {
	protected bool enabledInput;
	public virtual IEnumerator Show() {
		Logger.Log ("showing" +this.gameObject.name);
		this.gameObject.SetActive (true);
		yield return StartCoroutine(OnShow());
	}
	
	public virtual IEnumerator Hide() {
		if (this.gameObject.activeInHierarchy) {
			yield return (StartCoroutine (OnHide ()));
			this.gameObject.SetActive (false);
		}
	}
	
	public virtual IEnumerator OnHide() {
		yield return new WaitForEndOfFrame ();
	}
	
	public virtual IEnumerator OnShow() {
		yield return new WaitForEndOfFrame();
	}
}
