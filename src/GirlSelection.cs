/*
 * Turns on the child for the chosen baby, and AppController.character counts from 1, so character
 * 2 activates childs[1].
 */
using UnityEngine;

public class GirlSelection : MonoBehaviour {

	public GameObject[] childs;

	/// <summary>
	/// Runs in Awake, so the child is already active when other scripts' Start checks
	/// activeInHierarchy.
	/// </summary>
	void Awake(){

		for(int a = 0; a < childs.Length;a++){
			if(a + 1 == AppController.character){
				childs[a].SetActive(true);
			}
		}

	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
