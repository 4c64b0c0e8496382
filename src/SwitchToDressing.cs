/*
 * A tap on this object clears the task flags and counters in AppController, sets
 * chartBoostMainMenu and loads build scene 3. character and taskOpen keep their values.
 */
using UnityEngine;

public class SwitchToDressing : MonoBehaviour {

	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {



		if(Utility.isClicked_2D(collider2D)){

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
			AppController.chartBoostMainMenu = true;

			Application.LoadLevel(3);

					}


		
	}
}
