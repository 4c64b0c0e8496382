/*
 * Drags the medicine. A touch starting on its collider hides drip and picks it up. While it is
 * held over injury, that animator runs at speed 1. On release it snaps home, shows drip and
 * freezes the animation again.
 */
using UnityEngine;

public class Medicine : MonoBehaviour
{
	
	bool detected;
	Vector2 offset;
	
	Vector3 initialPosition;
	bool onTarget;
	
	public GameObject drip;

	public GameObject injury;

	public GameObject hand;

	/// <summary>
	/// Set by InjuryAlpha when its animation ends; once true, dragging no longer shows hand.
	/// </summary>
	public bool done;


	int alpha = 255;
	// Use this for initialization
	void Awake ()
	{
		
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
				
				// Unlike the other drag scripts, no layer is passed, so the topmost collider on
				// the default-mask layers must be this one.
				if (this.collider2D == Physics2D.OverlapPoint (Utility.getPositionVector2 ())) {
					
					if(!onTarget){						
						drip.SetActive(false);
						detected = true;
						offset = new Vector2 (this.transform.position.x - Utility.getPositionVector2 ().x,
						                      this.transform.position.y - Utility.getPositionVector2 ().y);
					}
				}
			}
			
			
			if (detected) 
			{
				if(!done){
					hand.SetActive(true);
				}
				
				this.transform.position = new Vector3 (Utility.getPositionVector2 ().x + offset.x,
				                                       Utility.getPositionVector2 ().y + offset.y, this.transform.position.z);


						if (this.gameObject.collider2D.bounds.Intersects (injury.collider2D.bounds)) {

					injury.GetComponent <Animator>().speed =1;

						onTarget = true;
							hand.SetActive(false);
						}
						// Checked only while dragging, so a release with nothing grabbed changes
						// nothing.
						if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended) {

							this.transform.position = initialPosition;
							
							hand.SetActive(false);

							drip.SetActive(true);
							
							injury.GetComponent <Animator>().speed =0;
						
						detected = false;
						onTarget = false;
						
					}
				}
						
			
			
			
		}

	}
}
