/*
 * Checks AppController.music every frame, restarting the audio whenever it has ended and stopping
 * it when the flag is off.
 */
using UnityEngine;

public class PlayMusic : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(AppController.music){
			if(!this.audio.isPlaying){
				this.audio.Play();
			}
		}else{
			this.audio.Stop();
		}
	}
}
