/*
 * Handles per-scene setup and the Escape key. Scene 1 resets all AppController progress on load,
 * and the camera aspect is fixed. Escape then either opens a rating dialog, quits, reloads or
 * loads scene.
 */
using UnityEngine;

public class multiRez : MonoBehaviour {
	public GameObject dialogueBox;

	public int scene;
	public int thisScene;

	void Awake(){
		if (thisScene == 1) {
		
			AppController.emptyBox = true;
						AppController.pickerPick = false;
						AppController.nikerDestroyed = false;
						AppController.topping = 0;
						AppController.sunlast = 0;
						AppController.character = 0;
						AppController.taskOpen = false;
						
						
						AppController.tissue = false;
						AppController.picker = false;
						AppController.pamper = false;
						AppController.sunnyPlast = false;
						
						AppController.medicine = false;

						AppController.injection = false;
						AppController.strethoScope = false;
		
		
		}
	}

	void Start () {

		// 1440/2560 = 0.5625, a 9:16 portrait aspect whatever the screen.
		Camera.main.aspect = 1440f/2560f;
		
		
	}
	
	// Update is called once per frame
	void Update () {

		// thisScene 100 turns Escape handling off.
		if(thisScene != 100){

		if(Input.GetKeyDown(KeyCode.Escape))
			{
			if (thisScene == 1) {
			
					if(!AppController.taskOpen){
					
					
					// alreadyRated 0 shows dialogueBox instead of quitting.
					if(AppController.alreadyRated == 0)
						{dialogueBox.SetActive(true); 
					}else{

							Application.Quit();
						}
					}else{

				Application.LoadLevel(thisScene);

					}
			} else {

				AppController.chartBoostMainMenu = true;

				
				// With a task open, Escape outside scene 1 only sets chartBoostMainMenu.
				if(!AppController.taskOpen){
					
					
					

							Application.LoadLevel(scene);

					}
					
			}
			}
			
		}
	}
}
