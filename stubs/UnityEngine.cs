/*
 * Stand-in for the Unity 4 engine, not the engine: only the UnityEngine members that the scripts in
 * src/ call, keeping the rules of Unity's manual that they rely on. Nothing is drawn or heard;
 * Engine.cs runs the frames, and the host (the example, the tests) builds the objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		/// <summary>The object and its children leave the scene at the end of the frame.</summary>
		public static void Destroy(GameObject obj){
			Engine.destroyed.Add(obj);
		}

		/// <summary>An active copy of original, its children, components and field values.</summary>
		public static Object Instantiate(GameObject original, Vector3 position, Quaternion rotation){
			GameObject copy = original.Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(true);
			return copy;
		}
	}

	public class GameObject : Object {

		public string name;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; }
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			Attach(component);
			return component;
		}

		void Attach(Component component){
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if(behaviour != null){
				behaviour.awoken = behaviour.onEnabled = behaviour.started = false;
				Engine.behaviours.Add(behaviour);
			}
		}

		/// <summary>Awake and OnEnable run at once during a frame, else in the next; hiding runs OnDisable.</summary>
		public void SetActive(bool value){
			activeSelf = value;
			foreach(MonoBehaviour behaviour in Behaviours().ToArray()){
				if(value && Engine.inFrame){
					Engine.Wake(behaviour);
				}else if(!value && behaviour.onEnabled){
					behaviour.onEnabled = false;
					Engine.Call(behaviour, "OnDisable");
				}
			}
		}

		/// <summary>Calls the method, whatever its access, on every MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName){
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()){
				Engine.Call(behaviour, methodName);
			}
		}

		internal IEnumerable<MonoBehaviour> Behaviours(){
			return components.OfType<MonoBehaviour>().Concat(transform.children.SelectMany(child => child.gameObject.Behaviours()));
		}

		internal GameObject Copy(Transform parent){
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.layer = layer;
			copy.activeSelf = activeSelf;
			foreach(Component component in components.Where(c => !(c is Transform))){
				copy.Attach(component.Clone());
			}
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach(Transform child in transform.children){
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component Clone(){
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool awoken, onEnabled, started;

		public void Invoke(string methodName, float time){
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		/// <summary>Runs the routine to its first yield at once, then one step a frame.</summary>
		public void StartCoroutine(IEnumerator routine){
			if(routine.MoveNext()){
				Engine.coroutines.Add((this, routine));
			}
		}

		public void StopCoroutine(IEnumerator routine){
			Engine.coroutines.RemoveAll(c => c.routine == routine);
		}
	}

	/// <summary>position is the world position; a child keeps its offset from its parent.</summary>
	public class Transform : Component {

		Vector3 offset;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position {
			get { return parentTransform == null ? offset : parentTransform.position + offset; }
			set { offset = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting it keeps the world position; null makes this a root.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if(parentTransform != null){
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if(value != null){
					value.children.Add(this);
				}
				position = world;
			}
		}

		public Transform GetChild(int index){
			return children[index];
		}
	}

	public class Collider2D : Behaviour {

		internal virtual Vector2 Size { get { return new Vector2(0, 0); } }

		/// <summary>Around the object's position, its size times localScale.</summary>
		public Bounds bounds {
			get {
				Vector3 scale = transform.localScale;
				return new Bounds(transform.position, new Vector3(Size.x * scale.x, Size.y * scale.y, 0));
			}
		}
	}

	public class BoxCollider2D : Collider2D {

		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 Size { get { return size; } }
	}

	public struct Bounds {

		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size){
			this.center = center;
			this.size = size;
		}

		/// <summary>Edges that touch count.</summary>
		public bool Intersects(Bounds other){
			return Math.Abs(center.x - other.center.x) <= (size.x + other.size.x) / 2
				&& Math.Abs(center.y - other.center.y) <= (size.y + other.size.y) / 2
				&& Math.Abs(center.z - other.center.z) <= (size.z + other.size.z) / 2;
		}
	}

	public struct LayerMask {

		public int value;

		public static implicit operator int(LayerMask mask){ return mask.value; }
		public static implicit operator LayerMask(int value){ return new LayerMask { value = value }; }
	}

	public static class Physics2D {

		/// <summary>Every layer but 2, Ignore Raycast.</summary>
		public static Collider2D OverlapPoint(Vector2 point){
			return OverlapPoint(point, ~(1 << 2));
		}

		/// <summary>The enabled collider of an active object in layerMask that holds point, lowest z first.</summary>
		public static Collider2D OverlapPoint(Vector2 point, int layerMask){
			Collider2D found = null;
			foreach(GameObject obj in Engine.objects){
				Collider2D collider = obj.collider2D;
				if(collider == null || !collider.enabled || !obj.activeInHierarchy || (layerMask & (1 << obj.layer)) == 0){
					continue;
				}
				Bounds bounds = collider.bounds;
				if(Math.Abs(point.x - bounds.center.x) <= bounds.size.x / 2 && Math.Abs(point.y - bounds.center.y) <= bounds.size.y / 2
				   && (found == null || bounds.center.z < found.bounds.center.z)){
					found = collider;
				}
			}
			return found;
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v){ return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		/// <summary>Approximate, as in Unity.</summary>
		public static bool operator ==(Vector3 a, Vector3 b){
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f;
		}

		public static bool operator !=(Vector3 a, Vector3 b){ return !(a == b); }
	}

	public struct Quaternion {
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {

		public static float Lerp(float a, float b, float t){
			return a + (b - a) * Math.Max(0f, Math.Min(1f, t));
		}

		public static float Max(float a, float b){
			return Math.Max(a, b);
		}
	}

	public static class Random {

		static readonly System.Random generator = new System.Random();

		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max){
			return generator.Next(min, max);
		}
	}

	/// <summary>Keeps the triggers it was given, in order, for the host to read.</summary>
	public class Animator : Behaviour {

		public float speed = 1;
		public readonly List<string> triggers = new List<string>();

		public void SetTrigger(string name){
			triggers.Add(name);
		}
	}

	public class AudioSource : Behaviour {

		public bool isPlaying { get; private set; }

		public void Play(){ isPlaying = true; }
		public void Stop(){ isPlaying = false; }
	}

	public class Renderer : Component {

		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class ParticleSystem : Component {
	}

	public class Sprite {

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit){
			return new Sprite { texture = texture, rect = rect };
		}
	}

	public enum TextureFormat { RGBA32 = 4 }

	/// <summary>A pixel store laid row by row from the bottom; a block must fit inside it.</summary>
	public class Texture2D {

		public readonly int width, height;
		readonly Color[] pixels;

		public Texture2D(int width, int height){
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height){
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight){
			CheckBlock(x, y, blockWidth, blockHeight);
			Color[] block = new Color[blockWidth * blockHeight];
			for(int row = 0; row < blockHeight; row++){
				Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			}
			return block;
		}

		public void SetPixels(Color[] colors){
			SetPixels(0, 0, width, height, colors);
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors){
			CheckBlock(x, y, blockWidth, blockHeight);
			for(int row = 0; row < blockHeight; row++){
				Array.Copy(colors, row * blockWidth, pixels, (y + row) * width + x, blockWidth);
			}
		}

		/// <summary>Nothing to upload: there is no graphics card here.</summary>
		public void Apply(){
		}

		void CheckBlock(int x, int y, int blockWidth, int blockHeight){
			if(x < 0 || y < 0 || x + blockWidth > width || y + blockHeight > height){
				throw new ArgumentException("The block does not fit inside the texture.");
			}
		}
	}

	/// <summary>Scenes are not written: LoadLevel records the index for the host, which builds the scene.</summary>
	public static class Application {

		public static int loadedLevel = -1;

		public static void LoadLevel(int index){ loadedLevel = index; }
		public static void Quit(){ Engine.quit = true; }
		public static void OpenURL(string url){ Engine.openedURL = url; }
	}

	/// <summary>An orthographic camera over a 1440 x 2560 screen, 10 world units high.</summary>
	public class Camera : Behaviour {

		const float Width = 1440, Height = 2560, Size = 5;

		public float aspect = Width / Height;

		public static Camera main {
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position){
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x / Width - 0.5f) * 2 * Size * aspect,
			                   centre.y + (position.y / Height - 0.5f) * 2 * Size, centre.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position){
			Vector3 centre = transform.position;
			return new Vector3(((position.x - centre.x) / (2 * Size * aspect) + 0.5f) * Width,
			                   ((position.y - centre.y) / (2 * Size) + 0.5f) * Height, position.z - centre.z);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>The host sets the touches and keys through Engine.</summary>
	public static class Input {

		public static int touchCount { get { return Engine.touches.Count; } }

		public static Touch GetTouch(int index){ return Engine.touches[index]; }

		public static bool GetKeyDown(KeyCode key){ return Engine.keys.Contains(key) && !Engine.keysBefore.Contains(key); }
	}

	/// <summary>Advanced by each frame; the host may set deltaTime to pass time faster.</summary>
	public static class Time {
		public static float time;
		public static float deltaTime = 0.02f;
	}

	/// <summary>The Android side is a device: its one object records each call for the host and answers default(T).</summary>
	public class AndroidJavaObject {

		public void Call(string methodName, params object[] args){
			Engine.androidCalls.Add(methodName + "(" + string.Join(",", args) + ")");
		}

		public T Call<T>(string methodName, params object[] args){
			Call(methodName, args);
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {

		readonly string className;

		public AndroidJavaClass(string className){
			this.className = className;
		}

		public T GetStatic<T>(string fieldName){
			if(className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity"){
				return (T)(object)Engine.activity;
			}
			return default(T);
		}
	}
}
