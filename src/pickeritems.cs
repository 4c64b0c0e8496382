/*
 * Links an item to a picker and a box. When the picker touches the item, it attaches and the box
 * opens. Dropping the item on the box parents it there and sends the picker home. If the picker
 * returns home still holding it, the item goes back to its start.
 */
using UnityEngine;

public class pickeritems : MonoBehaviour {

	public GameObject picker;

	public GameObject box;
	bool inBox;
	public GameObject hand;
	Vector3 initialPosition;
	Vector3 pickerPos;

	public GameObject handParent;

	public GameObject handBox;
	void Start () {

		initialPosition = transform.position;
		pickerPos = picker.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
		
		// Unity's Vector3 == tolerates tiny float error, so the picker must be back at its
		// recorded start.
		if(picker.transform.position == pickerPos && gameObject.transform.parent == picker.transform)
		{
			box.GetComponent<Animator>().SetTrigger("Vapis");
			handBox.SetActive(false);
			transform.position = initialPosition;
			gameObject.transform.parent = null;
			hand.SetActive(true);
			AppController.pickerPick = false;

		}

		if(gameObject.collider2D.bounds.Intersects(box.collider2D.bounds)){

			gameObject.transform.position = box.transform.position;
		
			gameObject.transform.parent = box.transform;
			box.GetComponent<Animator>().SetTrigger("Vapis");
			
			AppController.pickerPick = false;
			
			handBox.SetActive(false);
			AppController.emptyBox = false;
			picker.GetComponent<DragChilli>().detected = false;
			// The item is already parented to box, so the home check above does not drop it next
			// frame.
			picker.transform.position = pickerPos;			

			inBox = true;
		}




		
		if(gameObject.collider2D.bounds.Intersects(picker.collider2D.bounds)&& AppController.pickerPick == false){

			box.SetActive(true);
			hand.SetActive(false);
		handParent.SetActive(false);

		
			if(AppController.music){audio.Play();}
			
			// pickerPick makes this pickup run once until a drop clears it.
			AppController.pickerPick = true;

			handBox.SetActive(true);
			if(inBox == false)
			gameObject.transform.parent = picker.transform;
			
			gameObject.transform.position = new Vector3(picker.transform.position.x-0.2f, picker.transform.position.y+0.5f, picker.transform.position.z);
		}

	
		
	
	
	}
}
