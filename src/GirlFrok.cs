/*
 * Sets this object's sprite in Start to clothes[n], where characters[n] is whichever of the four
 * characters is active; the checks run in index order, so a later active character overrides an
 * earlier one.
 */
using UnityEngine;

public class GirlFrok : MonoBehaviour {
	
	public GameObject[] characters;
	public Sprite[] clothes;
	
	// Use this for initialization
	void Start () {
		
		if (characters [0].activeInHierarchy) {
			
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = clothes [0];
		}
		
		if (characters [1].activeInHierarchy) {
			
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = clothes [1];
		}
		
		if (characters [2].activeInHierarchy) {
			
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = clothes [2];
		}
		
		if (characters [3].activeInHierarchy) {
			
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = clothes [3];
		}

		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
