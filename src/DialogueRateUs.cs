/*
 * Enabling this dialogue disables every listed collider and disabling it re-enables them all, so
 * the dialogue's active state alone controls input underneath.
 */
using UnityEngine;

public class DialogueRateUs : MonoBehaviour {
	
	public GameObject[] colliders;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable(){
		
		for(int a = 0; a < colliders.Length; a++){
			colliders[a].collider2D.enabled = false;
		}
		
	}
	
	void OnDisable(){
		
		for(int a = 0; a < colliders.Length; a++){
			colliders[a].collider2D.enabled = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		

	}
}
