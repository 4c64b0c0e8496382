/*
 * Drags a tissue onto the nose. While held, it shows a single-tissue sprite and closeTissue.
 * Reaching the nose sets AppController.tissue, swaps the nose for noseAnim and resets the tissue.
 * A release anywhere also restores it. Ten seconds after the nose is hidden, noseAgain brings it
 * back.
 */
using UnityEngine;

public class TissuePaper : MonoBehaviour {
	
	
	bool detected;
	Vector2 offset;
	
	Vector3 initialPosition;
	
	bool onTarget;
	
	
	
	public GameObject nose;
	public GameObject hand;
	
	public LayerMask layer;
	
	public GameObject  noseAnim;
	public Sprite singleTissue;

	public GameObject closeTissue;
	Sprite thisSprite;
	
	// Use this for initialization
	
	void Awake () {
		
		thisSprite = GetComponent<SpriteRenderer>().sprite;
		initialPosition = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z);
	}
	
	void Start () {
		
		
	}
	
	

	bool activa;
	void Update () {


		// activa keeps this from scheduling a new Invoke every frame while the nose is hidden;
		// noseAgain clears it.
		if(nose.activeInHierarchy==false && activa==false){
			
			
			Invoke("noseAgain",10);
			
			activa = true;
			
		}
		


		
		if(Utility.isTouched()){
			
			// A tissue at (0,0) touched at (0.3,-0.1) stores offset (-0.3,0.1), keeping the grab
			// point under the finger.
			if(Utility.getTouched_Phase2D(0) == TouchPhase.Began && collider2D == Physics2D.OverlapPoint(Utility.getPositionVector2(),layer)){				
				detected = true;
				offset = new Vector2(transform.position.x - Utility.getPositionVector2().x, transform.position.y - Utility.getPositionVector2().y);
				
				
			}
			if(detected == true){
				GetComponent<SpriteRenderer>().sprite = singleTissue;
				closeTissue.SetActive(true);
				// The hint hand appears only while there is a nose to wipe.
				if(nose.activeInHierarchy){
					hand.SetActive(true);
				}
				transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
				
				
				if(gameObject.collider2D.bounds.Intersects(nose.collider2D.bounds) ){
					onTarget = true;
					AppController.tissue = true;
					hand.SetActive(false);
					noseAnim.SetActive(true);
					// Hiding the nose is what starts the ten-second timer on the next Update.
					nose.SetActive(false);
					detected = false;
					GetComponent<SpriteRenderer>().sprite = thisSprite;
					transform.position = initialPosition;
					closeTissue.SetActive(false);
					
				}
				
			}
			
			if( Utility.getTouched_Phase2D(0) == TouchPhase.Ended )
				
			{
				
				detected = false;
				hand.SetActive(false);
				GetComponent<SpriteRenderer>().sprite = thisSprite;
				transform.position = initialPosition;
				closeTissue.SetActive(false);
				
			}
			
			
			
		}
	}

	void noseAgain(){
		
		
		nose.SetActive(true);
		noseAnim.SetActive(false);
		activa = false;
		
		
		
	}
	
}
