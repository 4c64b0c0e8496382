using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's part for each test: a fresh scene and game state, objects built as a scene
/// file would, touches fed through the main camera and frames run.
/// </summary>
public class Scene {

	public Scene(){
		Engine.Reset();
		foreach(System.Reflection.FieldInfo field in typeof(AppController).GetFields()){
			field.SetValue(null, System.Activator.CreateInstance(field.FieldType));
		}
		AppController.music = AppController.emptyBox = true;
		new GameObject("SoundPool").AddComponent<SoundPoolInit>();
	}

	/// <summary>An object with a 1 x 1 collider, audio, a sprite and an animator at (x, y).</summary>
	protected static GameObject Obj(float x = 100, float y = 100, bool active = true){
		GameObject obj = new GameObject("obj");
		obj.transform.position = new Vector3(x, y, 0);
		obj.AddComponent<BoxCollider2D>();
		obj.AddComponent<AudioSource>();
		obj.AddComponent<SpriteRenderer>();
		obj.AddComponent<Animator>();
		obj.SetActive(active);
		return obj;
	}

	protected static T Obj<T>(float x = 100, float y = 100) where T : MonoBehaviour, new() {
		return Obj(x, y).AddComponent<T>();
	}

	protected static Sprite NewSprite(){
		return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100);
	}

	protected static bool Playing(GameObject obj){
		return obj.GetComponent<AudioSource>().isPlaying;
	}

	protected static System.Collections.Generic.List<string> Triggers(GameObject obj){
		return obj.GetComponent<Animator>().triggers;
	}

	protected static void Frames(int count = 1){
		for(int i = 0; i < count; i++){
			Engine.Frame();
		}
	}

	protected static void Tap(GameObject obj){
		Engine.Touch(TouchPhase.Began, obj.transform.position);
		Frames();
		Engine.Lift();
	}

	/// <summary>A touch that begins on obj and moves to the point, still held.</summary>
	protected static void Hold(GameObject obj, float x, float y){
		Engine.Touch(TouchPhase.Began, obj.transform.position);
		Frames();
		Engine.Touch(TouchPhase.Moved, new Vector3(x, y, 0));
		Frames();
	}

	protected static void Release(float x, float y){
		Engine.Touch(TouchPhase.Ended, new Vector3(x, y, 0));
		Frames();
		Engine.Lift();
	}

	protected static void Drag(GameObject obj, float x, float y){
		Hold(obj, x, y);
		Release(x, y);
	}
}
