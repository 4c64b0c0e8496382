/*
 * Adds no behaviour, since both Unity callbacks are empty.
 */
using UnityEngine;

public class Home : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
