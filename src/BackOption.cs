/*
 * A tap clears taskOpen and plays sound 0; with x equal to 1 it quits the app, and any other x
 * re-enables the listed colliders and hides this button's parent object.
 */
using UnityEngine;

public class BackOption : MonoBehaviour {

	public GameObject[] colliders;
	public int x;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Utility.isClicked_2D(this.collider2D)){
			
			AppController.taskOpen = false;
			
			if( AppController.music ){
				SoundPoolInit.activity.Call<int>("playSound",0,false);
			}
			
			if(x == 1){

				Application.Quit();

			}else{

				for(int a = 0; a < colliders.Length; a++){
					colliders[a].collider2D.enabled = true;
				}

				this.gameObject.transform.parent.gameObject.SetActive(false);
			}
		}
	}
}
