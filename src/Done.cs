/*
 * Acts as a one-shot button. When tapped while AppController.chartBoostShow is false, it marks a
 * task open and plays its sound if music is on. It then fires the triggers on three cached
 * animators, shows chartBoost and hides itself.
 */
using UnityEngine;

public class Done : MonoBehaviour {
	
	public GameObject allIn;
	private Animator anim;
	

	public GameObject comeIn;
	private Animator comeAnim;
	
	public GameObject wholeChar;
	private Animator wholeCharAnim;
	
	public GameObject chartBoost;
	
	// Use this for initialization
	void Start () {
		
		anim = allIn.GetComponent<Animator>();
		comeAnim = comeIn.GetComponent<Animator>();
		wholeCharAnim = wholeChar.GetComponent<Animator>();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!AppController.chartBoostShow && Utility.isClicked_2D (this.collider2D)) {
			AppController.taskOpen = true;
			
			if (AppController.music) {
				this.audio.Play ();
			}
			
			anim.SetTrigger ("Go");
			comeAnim.SetTrigger ("Come");
			wholeCharAnim.SetTrigger ("Center");
			
			chartBoost.SetActive (true);
			// Hidden last so Update stops running and the triggers fire only once.
			this.gameObject.SetActive (false);
		}
	}
}
