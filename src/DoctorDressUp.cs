/*
 * Changes scene by build index on tap, ignored while AppController.chartBoostShow is set. It
 * clears taskOpen and plays sound 1. With chrt set, it first caches a GameLoopEnd interstitial for
 * scene 3 or raises chartBoostMainMenu for scene 1.
 */
using UnityEngine;
using ChartboostSDK;

public class DoctorDressUp : MonoBehaviour {
	
	public int scene;
	public bool chrt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!AppController.chartBoostShow && Utility.isClicked_2D(this.collider2D)){
			
			AppController.taskOpen = false;
			if( AppController.music ){
				SoundPoolInit.activity.Call<int>("playSound",1,false);
			}
			
			if(chrt){
				// Requests a cache only when none is ready, so repeated taps do not ask again.
				if(scene==3&&!Chartboost.hasInterstitial(CBLocation.GameLoopEnd)){
					Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
				}
				if(scene==1){
					AppController.chartBoostMainMenu=true;
				}
			}
			Application.LoadLevel(scene);
		}
	}
}
