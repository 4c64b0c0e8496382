/*
 * Dismisses the overlay. A tap on its own collider or on box clears taskOpen, plays its sound,
 * re-enables the listed colliders and hides the overlay, undoing BabySelect's input lock.
 */
using UnityEngine;

public class TransparentCollider : MonoBehaviour {

	public GameObject[] colliders;
	public BoxCollider2D box;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){

	}

	void OnDisable(){

		}

	void Update () {
	
		if(Utility.isClicked_2D(this.collider2D) || Utility.isClicked_2D(box)){

			AppController.taskOpen = false;

			if( AppController.music ){
				this.audio.Play();
			}

			for(int a = 0; a < colliders.Length; a++){
				colliders[a].collider2D.enabled = true;
			}
			this.gameObject.SetActive(false);
		}

	}
}
