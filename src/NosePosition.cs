/*
 * Places this object in Start at a fixed world position chosen by which of four characters is
 * active; checks run in index order, so a later active one overrides, and with none active it
 * stays put.
 */
using UnityEngine;

public class NosePosition : MonoBehaviour {

	public GameObject[] caracter;


	// Use this for initialization
	void Start () {

		if(caracter[0].activeInHierarchy){

			this.transform.position = new Vector3(0,0,0);
		}

		if(caracter[1].activeInHierarchy){
			
			this.transform.position = new Vector3(0.0266037f,0.1197164f,0);
		}

		if(caracter[2].activeInHierarchy){
			
			this.transform.position = new Vector3(-0.01330179f,-0.03990531f,0);
		}

		if(caracter[3].activeInHierarchy){
			
			this.transform.position = new Vector3(-0.09311265f,-0.02660346f,0);
		}
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
