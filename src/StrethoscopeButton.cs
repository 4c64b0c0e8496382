/*
 * Drags a stethoscope from its box to the heart. While it touches the heart, a heartbeat animation
 * shows and the clip plays if AppController.music is set. On release it goes back under box and
 * glides to its start, regaining its original sprite partway.
 */
using UnityEngine;

public class StrethoscopeButton : MonoBehaviour {

	
	bool detected;
	Vector2 offset;
	
	Vector3 initialPosition;

	bool onTarget;

	public GameObject  heart;

	public GameObject hand;
	
	public LayerMask layer;

	public GameObject heartAnim;

	public Sprite longStrethoscope;

	/// <summary>
	/// Progress of the glide home, from 0 to 1; starting at 1 means the first frames just hold the
	/// item at its start.
	/// </summary>
	float startTime = 1;


	Sprite thisSprite;
	void Awake () {

		thisSprite = GetComponent<SpriteRenderer>().sprite;
		initialPosition = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z);
	}
	
	void Start () {
		
		
	}
	
	public GameObject box;

	void Update () {
		


			
			// startTime<1 also lets this run mid-drag, but the drag step below overwrites the
			// position in the same frame.
			if(Utility.isTouched() == false || startTime<1 ){
				
				// Each frame adds 0.01, and Lerp starts from the current spot, so the remaining
				// gap closes faster as t grows. From 0, t reaches 1 after 100 frames, and the
				// sprite resets after about 50.
				startTime +=0.01f;
				transform.position = new Vector3(  Mathf.Lerp(transform.position.x, initialPosition.x,startTime)    ,   Mathf.Lerp(transform.position.y, initialPosition.y,startTime), transform.position.z);
				
				if(startTime>0.5f){
					
					GetComponent<SpriteRenderer>().sprite = thisSprite;
					
				}
				
				
			}
			
			
			
			
			
		if(Utility.isTouched()){
			
			if(Utility.getTouched_Phase2D(0) == TouchPhase.Began && collider2D == Physics2D.OverlapPoint(Utility.getPositionVector2(),layer)){

				startTime = 0;
				detected = true;
				offset = new Vector2(transform.position.x - Utility.getPositionVector2().x, transform.position.y - Utility.getPositionVector2().y);

				
			}
			if(detected == true){

				GetComponent<SpriteRenderer>().sprite = longStrethoscope;


				gameObject.transform.parent = null;
				hand.SetActive(true);
				transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
				
				
				if(gameObject.collider2D.bounds.Intersects(heart.collider2D.bounds)){
					
					if(AppController.music && !audio.isPlaying){
						audio.Play();
					}
					onTarget = true;
					
					hand.SetActive(false);
					startTime = 0;
					heartAnim.SetActive(true);
					
					
				}else{

					audio.Stop();
					hand.SetActive(true);
					heartAnim.SetActive(false);
				}
				
			}
			
			if( Utility.getTouched_Phase2D(0) == TouchPhase.Ended )
				
			{
				
				audio.Stop();
				gameObject.transform.parent = box.transform;
				heartAnim.SetActive(false);
				detected = false;
				
				hand.SetActive(false);
				startTime = 0;
				
			}
			
			
			
		}
	}

}
