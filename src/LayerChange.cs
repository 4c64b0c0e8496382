/*
 * Awake caches the particle system so that Start can put its renderer on the Fore Ground sorting
 * layer at order 19.
 */
using UnityEngine;

public class LayerChange : MonoBehaviour {

	public GameObject perticle;
	ParticleSystem psystem;

	// Use this for initialization
	void Awake () {
		psystem = perticle.GetComponent <ParticleSystem> ();
	}

	void Start () {
		psystem.renderer.sortingLayerName="Fore Ground";
		psystem.renderer.sortingOrder =19;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
