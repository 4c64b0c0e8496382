/*
 * Lasting marks the injection task done, shows injectionBox and hides this object; ItsMusic plays
 * its sound only when music is on.
 */
using UnityEngine;

public class InjectionLast : MonoBehaviour {

	
	public GameObject injectionBox;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ItsMusic(){

		if(AppController.music){
			this.audio.Play ();
		}
	}

	void Lasting(){

		AppController.injection = true;

		injectionBox.SetActive (true);

		this.gameObject.SetActive (false);
	}
}
