/*
 * Drags one item. A touch that begins on its collider within layer picks it up, and the item
 * follows the finger at the grab offset with hand shown. On release it snaps straight back to its
 * start position under box.
 */
using UnityEngine;

public class DragChilli : MonoBehaviour
{
	
	public bool detected;
	Vector2 offset;
	
	Vector3 initialPosition;
	bool onTarget;
	public GameObject hand;
	
	public LayerMask layer;
	
	bool handtrue;
	
	public GameObject box;

	// Use this for initialization
	void Awake(){
		initialPosition = this.transform.position;
	}
	
	void Start ()
	{
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Utility.isTouched ()) {
			
			if (Utility.getTouched_Phase2D (0) == TouchPhase.Began) {
				if (this.collider2D == Physics2D.OverlapPoint (Utility.getPositionVector2 (),layer)) {
					
					detected = true;
					offset = new Vector2 (this.transform.position.x - Utility.getPositionVector2 ().x,
					                      this.transform.position.y - Utility.getPositionVector2 ().y);
				}
			}
			
			
			if (detected) {
				this.gameObject.transform.parent = null;
				// handtrue limits the hand to one activation per drag.
				if(!handtrue){
					hand.SetActive(true);
					handtrue = true;
				}
				
				this.transform.position = new Vector3 (Utility.getPositionVector2 ().x + offset.x,
				                                       Utility.getPositionVector2 ().y + offset.y, this.transform.position.z);
			}
			
			
			// Checked even when nothing was grabbed, so any touch that ends reparents the item and
			// resets its position.
			if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended) {
				
				this.gameObject.transform.parent = box.transform;
				
				detected=false;
				
				handtrue = false;
				hand.SetActive(false);
				this.transform.position = initialPosition;
			}
		}
		
	}
}
