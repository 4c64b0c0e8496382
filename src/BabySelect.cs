/*
 * Picks a baby. A tap stores characterNo as AppController.character and plays the Character
 * animation and sound. It also disables the listed colliders and its own so no second pick
 * happens, then shows the tranparent overlay.
 */
using UnityEngine;

public class BabySelect:MonoBehaviour{


	public GameObject tranparent;
	public GameObject[] colliders;
	/// <summary>
	/// Counts from 1, to match GirlSelection's childs[character - 1].
	/// </summary>
	public int characterNo;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Utility.isClicked_2D(this.collider2D)){

			AppController.taskOpen =true;
			AppController.character = characterNo;
			
			if( AppController.music ){
				this.audio.Play();
			}
			
			this.GetComponent <Animator>().SetTrigger("Character");
			
			for(int a = 0; a < colliders.Length; a++){
				colliders[a].collider2D.enabled = false;
			}

			this.gameObject.collider2D.enabled = false;
			
			tranparent.SetActive(true);

		}
	}

	void AnimCall(){
		
		this.GetComponent <Animator>().SetTrigger("Return");
		
	}
}
