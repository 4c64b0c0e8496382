/*
 * Start syncs this icon's visibility and its audio with AppController.music. Each tap flips that
 * shared flag, showing the icon and playing when on, and hiding it and stopping when off.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}

	void Start () {
	
		if(AppController.music){
			this.renderer.enabled =true;
			this.audio.Play();
		}else{
			this.renderer.enabled =false;
			this.audio.Stop();
		}

	}
	
	// Update is called once per frame
	void Update () {
	
		if(Utility.isClicked_2D(this.collider2D)){
			if(AppController.music){
				this.renderer.enabled =false;
				AppController.music =false;
				this.audio.Stop();
			}else{
				AppController.music =true;
				this.renderer.enabled =true;
				this.audio.Play();
			}

		}
	}
}
