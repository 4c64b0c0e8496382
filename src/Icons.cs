/*
 * On tap, plays pool sound 0 when music is on, hides every object in all and then shows required.
 */
using UnityEngine;

public class Icons : MonoBehaviour {

	public GameObject[] all;
	public GameObject required;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame

	void Update () {
	
		if(Utility.isClicked_2D(this.collider2D)){

			if(AppController.music){
				SoundPoolInit.activity.Call<int>("playSound",0,false);
			}

			for(int a = 0; a < all.Length;a++){

				all[a].SetActive(false);

			}

			// Shown after the loop, so it stays visible even if it is also listed in all.
			required.SetActive(true);

		}
	}
}
