/*
 * Each frame, switches on the tick for every finished task; tick[0] to tick[6] follow
 * strethoScope, sunnyPlast, pamper, medicine, picker, injection and tissue, and ticks are never
 * switched off here.
 */
using UnityEngine;

public class CheckingTasks : MonoBehaviour {

	public GameObject[] tick;
	public GameObject[] colls;

	public int a;

	public GameObject smallOrBig;

	public LayerMask layer;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		if(AppController.strethoScope){
			tick[0].SetActive(true);
		}

		if(AppController.sunnyPlast){
			tick[1].SetActive(true);
		}
		
		if(AppController.pamper){
			tick[2].SetActive(true);
		}
		
		if(AppController.medicine){
			tick[3].SetActive(true);
		}
		
		if(AppController.picker){
			tick[4].SetActive(true);
		}
		
		if(AppController.injection){
			tick[5].SetActive(true);
		}
		
		if(AppController.tissue){
			tick[6].SetActive(true);
		}

		if(Utility.isClicked_2Dlayer (this.collider2D,layer)){

			// a chooses the mode: 1 disables colls and 2 re-enables them, and both show smallOrBig
			// and hide this object; any other value ignores the tap.
			if(a == 1){

				for(int i = 0; i < colls.Length; i++){

					colls[i].collider2D.enabled =false;
				}

				smallOrBig.SetActive(true);
				this.gameObject.SetActive(false);
			}

			if(a == 2){

				for(int i = 0; i < colls.Length; i++){
					
					colls[i].collider2D.enabled =true;
				}

				smallOrBig.SetActive(true);

				this.gameObject.SetActive(false);
				
			}
		}
	}
}
