/*
 * A tap marks a task open, plays sound 0, shows dialogueBox and disables the listed colliders and
 * its own, so nothing underneath answers taps.
 */
using UnityEngine;

public class SettingsButton : MonoBehaviour {
	
	public GameObject dialogueBox;
	public GameObject[] colliders;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Utility.isClicked_2D(this.collider2D)){	
			
			AppController.taskOpen = true;
			
			if(AppController.music){
				SoundPoolInit.activity.Call<int>("playSound",0,false);
			}
			
			dialogueBox.SetActive(true);
			
			for(int a = 0; a < colliders.Length;a++){
				colliders[a].collider2D.enabled = false;
			}
			
			this.collider2D.enabled = false;
			
		}
	}
}
