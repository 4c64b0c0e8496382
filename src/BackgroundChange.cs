/*
 * Start shows one sprite chosen at random from backgrounds; the int Random.Range excludes its
 * maximum, giving indexes 0 to Length - 1.
 */
using UnityEngine;

public class BackgroundChange : MonoBehaviour {
	
	private SpriteRenderer spritetochange;
	public Sprite[] backgrounds;
	
	void Awake(){
		
		spritetochange= this.gameObject.GetComponent<SpriteRenderer> ();
				
	}
	
	// Use this for initialization
	void Start () {
	
		spritetochange.sprite =  backgrounds[Random.Range(0,backgrounds.Length)];
		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
