/*
 * Its animation starts frozen and advances only while Medicine sets the speed to 1. InjuryEnd
 * stops the sound, marks medicine done and sets Medicine.done so hand stays hidden.
 */
using UnityEngine;

public class InjuryAlpha : MonoBehaviour {

	public GameObject madicine;
	// Use this for initialization
	void Start () {

		this.GetComponent <Animator>().speed=0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void StartMusic(){
		
		if(AppController.music){
			this.audio.Play();
		}
	}

	void InjuryEnd(){

		this.audio.Stop();

		AppController.medicine = true;

		madicine.GetComponent <Medicine> ().done=true;
		
		this.gameObject.SetActive(false);
	}
}
