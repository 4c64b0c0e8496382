/*
 * On tap, plays sound 0 when music is on, sends a UX/touch/MoreGames analytics event, then opens
 * the store's publisher search.
 */
using UnityEngine;

public class MoreFun : MonoBehaviour {
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Utility.isClicked_2D(this.collider2D)){
			
			if(AppController.music){
				SoundPoolInit.activity.Call<int>("playSound",0,false);
			}
			
			GoogleAnalytics.GAActivity.Call("generateGAEvent","UX","touch", "MoreGames", null);
			
			Application.OpenURL ("market://search?q=pub:Example+Studio");			
			
		}
	}
}
