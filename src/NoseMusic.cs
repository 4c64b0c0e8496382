/*
 * StartMusic plays this object's audio, but only while music is enabled.
 */
using UnityEngine;

public class NoseMusic : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void StartMusic(){
		
		if(AppController.music){
			this.audio.Play();
		}
	}
}
