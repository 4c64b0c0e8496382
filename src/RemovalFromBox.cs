/*
 * Removal empties the box. A held child tagged "Finish" adds to AppController.topping, and the
 * fifth sets picker. The child is moved off-screen, loses its collider and is detached. The box
 * then resets its position and hides itself.
 */
using UnityEngine;

public class RemovalFromBox : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	}



	void Removal(){

		if(!AppController.emptyBox){

			if(gameObject.transform.GetChild(0).tag == "Finish")
				{
					AppController.topping++;
						if(AppController.topping == 5){

							AppController.picker = true;
						}
				}

			gameObject.transform.GetChild(0).transform.position = new Vector3(-10,0,0);

			gameObject.transform.GetChild(0).collider2D.enabled = false;

			// Detaching comes last because the earlier steps reach this child as GetChild(0).
			gameObject.transform.GetChild(0).gameObject.transform.parent = null;
			AppController.emptyBox = true;

		}

		transform.position = new Vector3(-2f,-0.6054515f,0);
		gameObject.SetActive(false);

	}

}
