/*
 * PottiDone raises nikerDestroyed for IfNiker and destroys this object; MusicPlay plays its sound
 * only when music is on.
 */
using UnityEngine;

public class NikerDone : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}

	void MusicPlay(){
		
		if(AppController.music){
			this.audio.Play();
		}
	}
	
	void PottiDone(){

		AppController.nikerDestroyed = true;

		Destroy(this.gameObject);
	}

}
