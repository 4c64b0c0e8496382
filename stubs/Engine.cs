/*
 * Stand-in for the Unity player's frame loop, not the engine: the host (the example, the tests)
 * builds objects as a scene file would, feeds touches and keys, runs frames and reads what the
 * scripts asked of the engine, the Android side and the ad SDK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ChartboostSDK;

namespace UnityEngine {

	public static class Engine {

		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
		/// <summary>Each call made on the Android activity, as "method(arg,arg)".</summary>
		public static readonly List<string> androidCalls = new List<string>();
		public static bool quit;
		public static string openedURL;

		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly AndroidJavaObject activity = new AndroidJavaObject();
		internal static bool inFrame;

		/// <summary>Clears the scene, touches, keys, time and records, and puts a main camera at the origin.</summary>
		public static void Reset(){
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyed.Clear();
			touches.Clear();
			keys.Clear();
			keysBefore.Clear();
			androidCalls.Clear();
			Chartboost.cached.Clear();
			quit = false;
			openedURL = null;
			Application.loadedLevel = -1;
			Time.time = 0;
			Time.deltaTime = 0.02f;
			GameObject camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
		}

		/// <summary>One finger at a world point, turned into screen pixels through the main camera.</summary>
		public static void Touch(TouchPhase phase, Vector3 worldPoint){
			touches.Clear();
			touches.Add(new Touch { phase = phase, position = Camera.main.WorldToScreenPoint(worldPoint) });
		}

		public static void Lift(){
			touches.Clear();
		}

		/// <summary>Awake and OnEnable, Start, Update, due Invokes, coroutines, then destroys; the keys held now are the keys before the next frame, and time goes on.</summary>
		public static void Frame(){
			inFrame = true;
			foreach(MonoBehaviour behaviour in behaviours.ToArray()){
				Wake(behaviour);
			}
			foreach(MonoBehaviour behaviour in behaviours.ToArray()){
				if(behaviour.awoken && !behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy){
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach(MonoBehaviour behaviour in behaviours.Where(Updates).ToArray()){
				if(Updates(behaviour)){
					Call(behaviour, "Update");
				}
			}
			foreach(var invoke in invokes.Where(i => i.due <= Time.time).ToArray()){
				invokes.Remove(invoke);
				Call(invoke.target, invoke.method);
			}
			foreach(var coroutine in coroutines.ToArray()){
				if(coroutines.Contains(coroutine) && (!coroutine.owner.gameObject.activeInHierarchy || !coroutine.routine.MoveNext())){
					coroutines.Remove(coroutine);
				}
			}
			foreach(GameObject obj in destroyed.ToArray()){
				Remove(obj);
			}
			destroyed.Clear();
			keysBefore.Clear();
			keysBefore.UnionWith(keys);
			Time.time += Time.deltaTime;
			inFrame = false;
		}

		static bool Updates(MonoBehaviour behaviour){
			return behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		internal static void Wake(MonoBehaviour behaviour){
			if(!behaviour.awoken && behaviour.gameObject.activeInHierarchy){
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			if(!behaviour.onEnabled && behaviour.gameObject.activeInHierarchy){
				behaviour.onEnabled = true;
				Call(behaviour, "OnEnable");
			}
		}

		internal static void Call(MonoBehaviour behaviour, string method){
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if(info != null){
				info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		static void Remove(GameObject obj){
			obj.transform.parent = null;
			foreach(Transform child in obj.transform.children.ToArray()){
				Remove(child.gameObject);
			}
			objects.Remove(obj);
			behaviours.RemoveAll(b => b.gameObject == obj);
			invokes.RemoveAll(i => i.target.gameObject == obj);
			coroutines.RemoveAll(c => c.owner.gameObject == obj);
		}
	}
}
