/*
 * Drags a plaster into an animated box. A touch that starts on the plaster opens boxanim, and the
 * plaster follows the finger. The first overlap with boxanim parents the plaster there and
 * disables its collider. It also counts AppController.sunlast, setting sunnyPlast at the second.
 * Released elsewhere, the box closes and the plaster glides home.
 */
using UnityEngine;

public class SunnyPlastBox : MonoBehaviour {

	
	bool detected;
	Vector2 offset;
	
	Vector3 initialPosition;

	bool onTarget;


	public GameObject boxanim;


	public GameObject hand;
	
	public LayerMask layer;

	bool handtrue;
	float startTime = 1;

	void Awake () {

			initialPosition = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z);
	}
	
	void Start () {
		
		
	}
	/// <summary>
	/// Only ever assigned false below, so each instance adds to sunlast at most once.
	/// </summary>
	bool boxChild = true;
	void Update () {
		if(Utility.isTouched() == false || startTime<1)
		{
			if(onTarget == false){
			startTime +=0.01f;
				transform.position = new Vector3(  Mathf.Lerp(transform.position.x, initialPosition.x,startTime)    ,   Mathf.Lerp(transform.position.y, initialPosition.y,startTime), transform.position.z);
			}
		
		
			
		}
		if(Utility.isTouched()){
			
			if(Utility.getTouched_Phase2D(0) == TouchPhase.Began && collider2D == Physics2D.OverlapPoint(Utility.getPositionVector2(),layer)){
				startTime = 0;
				detected = true;
				offset = new Vector2(transform.position.x - Utility.getPositionVector2().x, transform.position.y - Utility.getPositionVector2().y);

				
			}
			if(detected == true){
				
				boxanim.SetActive(true);
				gameObject.transform.parent = null;
				// handtrue limits showing the hand to once per drag; a release clears it.
				if(handtrue ==false){
				hand.SetActive(true);
					handtrue = true;
				}

				if(collider2D.enabled)
				transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
				
						if(gameObject.collider2D.bounds.Intersects(boxanim.collider2D.bounds) && boxChild){
							boxChild = false;
							
							onTarget = true;
							AppController.sunlast++;
							if(AppController.sunlast == 2)
							{
								AppController.sunnyPlast = true;
							}
							hand.SetActive(false);
							gameObject.transform.parent = boxanim.transform;
							gameObject.transform.position = boxanim.transform.position;
							AppController.emptyBox = false;

							boxanim.GetComponent<Animator>().SetTrigger("Vapis");
					
					// With its collider off, OverlapPoint no longer returns it, so it cannot be
					// grabbed again.
					collider2D.enabled = false;
					
					
					
					detected =false;
					
				}
				
			}
			
			// Once onTarget is set, nothing here clears it, so the glide home stays off for good.
			if( Utility.getTouched_Phase2D(0) == TouchPhase.Ended && !onTarget)

			{
				boxanim.GetComponent<Animator>().SetTrigger("Vapis");
				detected = false;
				handtrue = false;
				onTarget = false;
				hand.SetActive(false);
				startTime = 0;

			}
			
			
		}
	}



}
