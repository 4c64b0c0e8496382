/*
 * Awake hands the Android activity to the scripts as activity, whose playSound(n, loop) plays sound
 * n of the game's sound pool.
 */
using UnityEngine;

public class SoundPoolInit : MonoBehaviour {

	public static AndroidJavaObject activity;

	void Awake(){
		activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
	}
}
