/*
 * Awake hands the Android activity to the scripts as GAActivity, whose generateGAEvent(category,
 * action, label, value) sends an analytics event.
 */
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {

	public static AndroidJavaObject GAActivity;

	void Awake(){
		GAActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
	}
}
