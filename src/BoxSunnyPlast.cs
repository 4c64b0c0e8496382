/*
 * Drags one item. A touch that begins on its collider within layer picks it up, and the item
 * follows the finger at the grab offset with hand shown. On release it goes back under box and
 * glides to its start position.
 */
using UnityEngine;

public class BoxSunnyPlast : MonoBehaviour
{

	public bool detected;
	Vector2 offset;
	
	Vector3 initialPosition;
	bool onTarget;
	public GameObject hand;

	public LayerMask layer;

	bool handtrue;

	public GameObject box;

	/// <summary>
	/// 1 means at rest; setting 0 starts the glide home, which takes about 100 frames at 0.01 per
	/// frame.
	/// </summary>
	public float startTime = 1;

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
		// Runs before the drag code, so during a drag the finger position written below replaces
		// this easing in the same frame.
		if(!Utility.isTouched () || startTime < 1){

			startTime += 0.01f;
			
			// Lerping from the current position with a growing t eases in, and at t of 1 or more
			// it lands exactly on initialPosition.
			this.transform.position = new Vector3(Mathf.Lerp(this.transform.position.x , initialPosition.x, startTime),
			                                      Mathf.Lerp(this.transform.position.y , initialPosition.y, startTime),
			                                      this.transform.position.z);
		}

		if (Utility.isTouched ()) {
			
			if (Utility.getTouched_Phase2D (0) == TouchPhase.Began) {
				if (this.collider2D == Physics2D.OverlapPoint (Utility.getPositionVector2 (),layer)) {

					startTime = 0;

					detected = true;
					// Keeps the grabbed point under the finger instead of jumping the item's
					// centre to it.
					offset = new Vector2 (this.transform.position.x - Utility.getPositionVector2 ().x,
					                       this.transform.position.y - Utility.getPositionVector2 ().y);
				}
			}


			if (detected) {
				// Unparented so the world position set below is not tied to box.
				this.gameObject.transform.parent = null;
				if(!handtrue){
					hand.SetActive(true);
					handtrue = true;
				}
				
				this.transform.position = new Vector3 (Utility.getPositionVector2 ().x + offset.x,
				                                   Utility.getPositionVector2 ().y + offset.y, this.transform.position.z);
			}
			
			
			if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended) {

				this.gameObject.transform.parent = box.transform;

				detected=false;
				
				handtrue = false;
				hand.SetActive(false);

				startTime = 0;
			}
		}

		}
	}
