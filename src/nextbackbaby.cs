/*
 * A tap has two outcomes. If next is false, it closes parent and re-enables the colliders in
 * colls. If next is true, it advances to the next character, clears task progress and loads scene
 * 2.
 */
using UnityEngine;

public class nextbackbaby : MonoBehaviour {

	public GameObject[] colls;

	public GameObject parent;
	public bool next;
	// Use this for initialization
	void Start () {


	
	}
	
	// Update is called once per frame
	void Update () {

		if(Utility.isClicked_2D(this.collider2D)){

		
			if(!next){
					for(int a=0;a<colls.Length;a++){
			
						colls[a].collider2D.enabled = true;
					}
			
						parent.SetActive(false);
			}else{

				AppController.chartBoostMainMenu = true;
				AppController.character++;

				// character cycles 1 to 4: 4 becomes 5 and wraps to 1, and from the 0 that scene 1
				// sets, the first tap gives 1.
				if(AppController.character == 5){
					
					
					AppController.character = 1;
					
				}

				AppController.emptyBox = true;
				AppController.pickerPick = false;
				AppController.nikerDestroyed = false;
				AppController.topping = 0;
				AppController.sunlast = 0;
				
				
				AppController.tissue = false;
				AppController.picker =false;
				AppController.pamper = false;
				AppController.sunnyPlast = false;
				AppController.medicine = false;
				AppController.injection = false;
				AppController.strethoScope = false;
				
				Application.LoadLevel(2);

			}


		}

	}

	
	
}
