/*
 * Acts as the target for the sunnyPlast item. On overlap it plays the clip when music is on and
 * shows the animation. It also ends the item's BoxSunnyPlast drag, returns the item to its Start
 * position, hides the hand and hides itself.
 */
using UnityEngine;

public class SunnyPlast : MonoBehaviour {

	public GameObject sunnyPlast;


	public GameObject animSunnyplast;
	public GameObject myHand;
	public float timeForsunnyPlast;
	Vector3 initPos;

	void Awake () {


	}
	
	void Start () {
		
		initPos = sunnyPlast.transform.position;
	}
	
	void Update () {


		if(gameObject.collider2D.bounds.Intersects(sunnyPlast.collider2D.bounds)){

			if(AppController.music){audio.Play();}
			animSunnyplast.SetActive(true);
			sunnyPlast.GetComponent<BoxSunnyPlast>().detected = false;
			sunnyPlast.transform.position = initPos;
					
			myHand.SetActive(false);

					gameObject.SetActive(false);
					
			// BlinkActive later enables the animation's collider and fires its Blink trigger.
			Invoke("BlinkActive", timeForsunnyPlast);

		}


	}
	void BlinkActive(){

		animSunnyplast.collider2D.enabled = true;
		animSunnyplast.GetComponent<Animator>().SetTrigger("Blink");

	}
}
