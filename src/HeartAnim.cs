using UnityEngine;

public class HeartAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void HeartRemove(){
		AppController.strethoScope=true;
		this.gameObject.SetActive (false);
	}
}
