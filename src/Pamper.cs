/*
 * Drag-and-drop for one item in a box. A touch that starts on its collider picks it up, and the
 * item then follows the finger. Dropping it on finalPoint spawns prefab at the nikers slot of each
 * active girl, sets AppController.pamper and hides the item. Any touch end snaps it back into box
 * at scale 0.4. Particles appear 15 seconds after each enable.
 */
using UnityEngine;

public class Pamper : MonoBehaviour {


	bool detected;
	Vector2 offset;

	Vector3 initialPosition;

	public GameObject finalPoint;


	public LayerMask layer;

	public GameObject handHint;
	public GameObject particles;
	void Awake () {

		initialPosition = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z);
	}
	
	void Start () {


	}
	

	void OnEnable(){

		Invoke ("PottiCome", 15);
	}
	void Update () {



		if(Utility.isTouched()){
			
			if(Utility.getTouched_Phase2D(0) == TouchPhase.Began && collider2D == Physics2D.OverlapPoint(Utility.getPositionVector2(),layer)){
				// An item at (2,1) touched at (1.5,0.8) gives offset (0.5,0.2), so a finger at
				// (0,0) puts the item at (0.5,0.2).
				offset = new Vector2(transform.position.x - Utility.getPositionVector2().x, transform.position.y - Utility.getPositionVector2().y);
				
				detected = true;
				
			}
			if(detected == true){
				if (particles.activeInHierarchy) {
					handHint.SetActive(true);
				}
				// Detached from the box so that scale 1 and the finger position apply in world
				// space.
				gameObject.transform.parent = null;
				transform.localScale = new Vector3(1,1,1);
				transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
				
				if(gameObject.collider2D.bounds.Intersects(finalPoint.collider2D.bounds)){
					// girls and nikers are matched by index, so nikers needs at least as many
					// entries as girls.
					for(int a=0;a<girls.Length;a++){
						if(girls[a].activeInHierarchy)
						
						objectinstantiate = (GameObject)Instantiate(prefab,nikers[a].transform.position,transform.rotation);
					}
					
					AppController.pamper = true;
					detected =false;
					particles.SetActive(false);
					finalPoint.SetActive(false);
				
					
					transform.localScale = new Vector3(0.4f,0.4f,1);
					transform.position = initialPosition;
					gameObject.transform.parent = box.transform;
					
					handHint.SetActive(false);
					gameObject.SetActive(false);
					
					
				}
				
			}
			if( Utility.getTouched_Phase2D(0) == TouchPhase.Ended ) {
				
				detected = false;
				transform.position = initialPosition;
				transform.localScale = new Vector3(0.4f,0.4f,1);
				gameObject.transform.parent = box.transform;
				
				handHint.SetActive(false);
			}
			
			
			
		}
	}


	public GameObject box;

	public GameObject prefab;

	public GameObject[] girls;

	public GameObject[] nikers;


	GameObject objectinstantiate;

	void PottiCome(){

		particles.SetActive(true);

	}
}
