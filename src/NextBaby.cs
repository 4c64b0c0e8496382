/*
 * Once all seven task flags are true, DoIt runs after 2 s and then every 20 s. Each run disables
 * colls, shows the first child and sets firstTime, which the next Update turns into another 20 s
 * Invoke.
 */
using UnityEngine;

public class NextBaby : MonoBehaviour {


	public GameObject[] colls;

	bool firstTime;

	bool justOnce;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(AppController.tissue && AppController.picker && AppController.pamper && 
		   AppController.sunnyPlast &&  AppController.medicine &&  AppController.injection && 
		   AppController.strethoScope){

			if(!justOnce){
				Invoke ("DoIt",2f);
				justOnce =true;
			}

			if(firstTime){
				Invoke ("DoIt",20f);
				firstTime = false;
			}
				
		}
	}

	void DoIt(){

		for(int i = 0; i < colls.Length; i++){
			
			colls[i].collider2D.enabled =false;
		}

		firstTime = true;
		this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
	}
}
