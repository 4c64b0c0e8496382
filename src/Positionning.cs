/*
 * Moves this object in Start to pos[n] for whichever characters[n] is active; with several active
 * the highest index wins, and with none it keeps its scene position.
 */
using UnityEngine;

public class Positionning : MonoBehaviour {

	public Vector3[] pos;
	public GameObject[] characters;

	// Use this for initialization
	void Start () {
		if(characters[0].activeInHierarchy){
			this.transform.position = pos[0];
		}

		if(characters[1].activeInHierarchy){
			this.transform.position = pos[1];
		}

		if(characters[2].activeInHierarchy){
			this.transform.position = pos[2];
		}

		if(characters[3].activeInHierarchy){
			this.transform.position = pos[3];
		}
			

	}

	// Update is called once per frame
	void Update () {
	
	}
}
