/*
 * Touch helpers for the scripts. Positions are touch 0 in world units through Camera.main, and a
 * click is touch 0 beginning this frame on the given collider.
 */
using UnityEngine;

public class Utility {

	public static bool isTouched(){
		return Input.touchCount > 0;
	}

	public static TouchPhase getTouched_Phase2D(int i){
		return Input.GetTouch(i).phase;
	}

	public static Vector2 getPositionVector2(){
		return Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
	}

	public static bool isClicked_2D(Collider2D collider){
		return isTouched() && getTouched_Phase2D(0) == TouchPhase.Began && Physics2D.OverlapPoint(getPositionVector2()) == collider;
	}

	public static bool isClicked_2Dlayer(Collider2D collider, LayerMask layer){
		return isTouched() && getTouched_Phase2D(0) == TouchPhase.Began && Physics2D.OverlapPoint(getPositionVector2(), layer) == collider;
	}
}
