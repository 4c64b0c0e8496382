/*
 * Activates requiredItem the first time any touch rests over this collider within layer;
 * alreadyInstantiate then blocks any repeat.
 */
using UnityEngine;

public class InstantiateChilli : MonoBehaviour {

	public LayerMask layer;

	public GameObject requiredItem;

	public bool alreadyInstantiate;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

		if(Utility.isTouched()){

			if (this.collider2D == Physics2D.OverlapPoint (Utility.getPositionVector2 (),layer)) {

				if(!alreadyInstantiate){

				requiredItem.SetActive(true);

					alreadyInstantiate = true;
				}
			}

		}	
	}
}
