/*
 * Plays the host's part, as the Unity player would with the game's scenes: builds the menu, picks
 * a baby and goes to the doctor scene, where the stethoscope is dragged onto the heart.
 */
using System;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Each object gets a 1 x 1 BoxCollider2D at (x, y, 0) plus the audio, sprite and animator
	/// components the scripts look up, so a touch at its position hits it through
	/// Physics2D.OverlapPoint.
	/// </summary>
	static GameObject Make(string name, float x, float y){
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, 0);
		obj.AddComponent<BoxCollider2D>();
		obj.AddComponent<AudioSource>();
		obj.AddComponent<SpriteRenderer>();
		obj.AddComponent<Animator>();
		return obj;
	}

	/// <summary>
	/// Engine.Touch replaces the one finger rather than adding one, and the frame lets each Update
	/// read it.
	/// </summary>
	static void Touch(TouchPhase phase, Vector3 at){
		Engine.Touch(phase, at);
		Engine.Frame();
	}

	/// <summary>
	/// The lift frame matters: touches stay until replaced, so without it the next frame would
	/// still see a Began touch and click the object again.
	/// </summary>
	static void Tap(GameObject obj){
		Touch(TouchPhase.Began, obj.transform.position);
		Engine.Lift();
		Engine.Frame();
	}

	public static void Main(){
		// The menu: the sound pool, the music icon, a baby with its overlay and the doctor button.
		Engine.Reset();
		// Each call the scripts make on the activity that SoundPoolInit hands out lands in
		// Engine.androidCalls, printed below.
		new GameObject("SoundPool").AddComponent<SoundPoolInit>();
		Make("Music", 2, 4).AddComponent<Music>();
		GameObject baby = Make("Baby", 0, 0), overlay = Make("Overlay", 0, -4), button = Make("Doctor", 0, 3);
		BabySelect select = baby.AddComponent<BabySelect>();
		select.characterNo = 2;
		select.colliders = new[] { button };
		select.tranparent = overlay;
		TransparentCollider dismiss = overlay.AddComponent<TransparentCollider>();
		dismiss.colliders = new[] { button };
		dismiss.box = overlay.GetComponent<BoxCollider2D>();
		// OverlapPoint skips inactive objects, so the tap on the overlay lands only if tapping the
		// baby showed it.
		overlay.SetActive(false);
		button.AddComponent<DoctorDressUp>().scene = 2;
		// This frame runs Awake, OnEnable and Start for the active behaviours before any touch
		// arrives.
		Engine.Frame();
		Tap(baby);
		Tap(overlay);
		Tap(button);
		Console.WriteLine("character chosen: " + AppController.character);
		Console.WriteLine("level loaded: " + Application.loadedLevel);
		Console.WriteLine("sounds asked of Android: " + string.Join(" ", Engine.androidCalls));

		// The doctor scene for the chosen baby.
		Engine.Reset();
		// Reset empties the scene but not AppController's statics, so the character chosen in the
		// menu reaches this scene.
		GameObject girls = new GameObject("Girls");
		GameObject[] childs = new GameObject[4];
		for(int a = 0; a < childs.Length; a++){
			childs[a] = new GameObject("Girl " + (a + 1));
			childs[a].transform.parent = girls.transform;
			childs[a].SetActive(false);
		}
		girls.AddComponent<GirlSelection>().childs = childs;
		GameObject stethoscope = Make("Stethoscope", 0, -3), heart = Make("Heart", 0, 1), hand = Make("Hand", 2, -3);
		GameObject heartAnim = Make("HeartAnim", 0, 1), box = Make("Box", -2, -3);
		heartAnim.AddComponent<HeartAnim>();
		heartAnim.SetActive(false);
		StrethoscopeButton button2 = stethoscope.AddComponent<StrethoscopeButton>();
		button2.heart = heart;
		button2.hand = hand;
		button2.heartAnim = heartAnim;
		button2.box = box;
		button2.layer = 1;
		GameObject[] ticks = new GameObject[7];
		for(int t = 0; t < ticks.Length; t++){
			ticks[t] = new GameObject("Tick " + t);
			ticks[t].SetActive(false);
		}
		Make("Progress", 2, 4).AddComponent<CheckingTasks>().tick = ticks;
		Engine.Frame();
		Touch(TouchPhase.Began, stethoscope.transform.position);
		Touch(TouchPhase.Moved, heart.transform.position);
		Console.WriteLine("baby shown: " + Array.Find(childs, c => c.activeSelf).name);
		Console.WriteLine("heartbeat playing: " + stethoscope.GetComponent<AudioSource>().isPlaying);
		// The stub plays no animation, so the host sends HeartRemove itself.
		heartAnim.SendMessage("HeartRemove");
		Touch(TouchPhase.Ended, heart.transform.position);
		Engine.Lift();
		Engine.Frame();
		Console.WriteLine("stethoscope tick shown: " + ticks[0].activeSelf);
	}
}
