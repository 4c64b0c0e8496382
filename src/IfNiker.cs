using UnityEngine;



public class IfNiker : MonoBehaviour {

	public GameObject pampercoll;
	public GameObject pamperButton;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if(AppController.nikerDestroyed){

			AppController.nikerDestroyed = false;
			pamperButton.SetActive(true);
			pampercoll.SetActive(true);
		}
	}
}
