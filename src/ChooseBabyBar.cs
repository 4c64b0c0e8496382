/*
 * A tap plays the Choose animation and disables the collider so it cannot fire again, until
 * BackAgain plays Back and turns the collider back on.
 */
using UnityEngine;

public class ChooseBabyBar : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Utility.isClicked_2D(this.collider2D)){
			
			if( AppController.music ){
				this.audio.Play ();
			}
			
			this.GetComponent <Animator>().SetTrigger("Choose");
			this.collider2D.enabled = false;
		}
	}
	
	void BackAgain(){
		this.GetComponent <Animator>().SetTrigger("Back");
		this.collider2D.enabled = true;
	}
}
