/*
 * Drags the injection. A touch beginning on its collider within layer picks it up and it follows
 * the finger. Once its bounds meet injPos, it shows injPosAnim, resets to its start and
 * deactivates itself. Released elsewhere, it goes back under box and glides home.
 */
using UnityEngine;

public class Injection : MonoBehaviour {
	

	bool detected;
	Vector2 offset;
	
	Vector3 initialPosition;
	bool onTarget;
	
	public GameObject injPos;

	public GameObject hand;

	public LayerMask layer;

	public GameObject injPosAnim;

	public GameObject box;

	/// <summary>
	/// 1 means at rest; setting 0 starts the roughly 100-frame glide home.
	/// </summary>
	float startTime = 1;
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
		// Runs before the drag code, whose position write wins while dragging.
		if(!Utility.isTouched () || startTime < 1){
			
			startTime += 0.01f;
			
			this.transform.position = new Vector3(Mathf.Lerp(this.transform.position.x , initialPosition.x, startTime),
			                                      Mathf.Lerp(this.transform.position.y , initialPosition.y, startTime),
			                                      this.transform.position.z);
		}

		if (Utility.isTouched ()) {
			
			if (Utility.getTouched_Phase2D (0) == TouchPhase.Began) {
				
				if (this.collider2D == Physics2D.OverlapPoint (Utility.getPositionVector2 (),layer)) {

					startTime = 0;

					detected = true;
					offset = new Vector2 (this.transform.position.x - Utility.getPositionVector2 ().x,
					                       this.transform.position.y - Utility.getPositionVector2 ().y);
				}
			}
			
			
			if (detected) {
				
				this.gameObject.transform.parent = null;

				hand.SetActive(true);
				
				this.transform.position = new Vector3 (Utility.getPositionVector2 ().x + offset.x,
				                                   Utility.getPositionVector2 ().y + offset.y, this.transform.position.z);
						// Any overlap of the two bounding boxes counts as reaching the spot.
						if (this.gameObject.collider2D.bounds.Intersects (injPos.collider2D.bounds)) {

							this.gameObject.transform.parent = box.transform;

							onTarget = true;
							hand.SetActive(false);

							startTime = 0;	

							injPosAnim.SetActive(true);

							detected=false;
						
							this.transform.position = initialPosition;

							// Deactivating stops Update, so neither the glide nor the release code
							// runs afterwards.
							this.gameObject.SetActive(false);
						}else{
							// Shown again each frame off target, with the animation kept hidden
							// until overlap.
							hand.SetActive(true);
							injPosAnim.SetActive(false);
						}
						
						}
						

			if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended) {

				this.gameObject.transform.parent = box.transform;

				injPosAnim.SetActive(false);
				detected=false;

				hand.SetActive(false);

				startTime = 0;
				}
						}
					}
				}
