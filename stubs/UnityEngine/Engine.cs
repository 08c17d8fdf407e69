// Stand-in for the Unity engine: the player loop. A frame runs new scripts' Start, FixedUpdate,
// trigger messages, mouse messages, Update, coroutines whose wait is over and OnGUI; then destroyed
// objects go and a pending scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float step = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>
		/// Set by the host: builds the scene of the given name.
		/// </summary>
		public static Action<string> sceneBuilder;
		public static bool quit;
		internal static string levelToLoad;
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static GameObject mouseTarget;
		static long frames;

		class Routine {
			public IEnumerator steps;
			public float until;
		}

		/// <summary>
		/// Every object goes and the host builds the scene of that name.
		/// </summary>
		public static void Load(string level){
			objects.Clear();
			routines.Clear();
			touching.Clear();
			mouseTarget = null;
			levelToLoad = null;
			Console.WriteLine("cena: " + level);
			sceneBuilder(level);
		}

		public static void Frame(){
			frames++;
			Time.time = frames * step;
			foreach(MonoBehaviour script in Scripts().Where(s => !s.started)){
				script.started = true;
				Send(script, "Start");
			}
			Broadcast("FixedUpdate");
			Triggers();
			Mouse();
			Broadcast("Update");
			List<Routine> due = routines.FindAll(r => r.until <= Time.time);
			routines.RemoveAll(due.Contains);
			due.ForEach(Advance);
			GUI.lastTextField = null;
			Broadcast("OnGUI");
			Input.EndFrame();
			foreach(GameObject obj in toDestroy){
				Remove(obj);
			}
			toDestroy.Clear();
			if(levelToLoad != null){
				Load(levelToLoad);
			}
		}

		static List<MonoBehaviour> Scripts(){
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Broadcast(string message){
			foreach(MonoBehaviour script in Scripts()){
				if(script.started && script.gameObject.activeInHierarchy){
					Send(script, message);
				}
			}
		}

		static void SendAll(GameObject obj, string message, params object[] args){
			foreach(MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToList()){
				Send(script, message, args);
			}
		}

		static void Send(MonoBehaviour script, string message, params object[] args){
			if(!methods.TryGetValue((script.GetType(), message), out MethodInfo method)){
				method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(script.GetType(), message)] = method;
			}
			if(method != null){
				Try(() => method.Invoke(script, args.Length == 0 ? null : args));
			}
		}

		/// <summary>
		/// As in Unity, an error in a script is printed and the frame goes on.
		/// </summary>
		static void Try(Action action){
			try{
				action();
			}catch(Exception e){
				Console.WriteLine((e is TargetInvocationException ? e.InnerException : e).ToString());
			}
		}

		internal static void StartRoutine(IEnumerator steps){
			Advance(new Routine{ steps = steps });
		}

		static void Advance(Routine routine){
			bool more = false;
			Try(() => more = routine.steps.MoveNext());
			if(more){
				WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
				routine.until = Time.time + (wait == null ? 0f : wait.seconds);
				routines.Add(routine);
			}
		}

		/// <summary>
		/// Colliders that overlap where one is a trigger get OnTriggerStay each step, and
		/// OnTriggerExit when they part.
		/// </summary>
		static void Triggers(){
			List<Collider> colliders = objects.Where(o => o.activeInHierarchy).Select(o => o.collider).Where(c => c != null && c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach(Collider trigger in colliders.Where(c => c.isTrigger)){
				foreach(Collider other in colliders.Where(c => c != trigger && c.Overlaps(trigger))){
					now.Add((trigger, other));
				}
			}
			foreach((Collider a, Collider b) in now){
				SendAll(a.gameObject, "OnTriggerStay", b);
				SendAll(b.gameObject, "OnTriggerStay", a);
			}
			foreach((Collider a, Collider b) in touching.Where(pair => !now.Contains(pair))){
				SendAll(a.gameObject, "OnTriggerExit", b);
				SendAll(b.gameObject, "OnTriggerExit", a);
			}
			touching = now;
		}

		/// <summary>
		/// A press over a collider sends OnMouseDown to its object, OnMouseDrag each frame while
		/// held and OnMouseUp on release.
		/// </summary>
		static void Mouse(){
			if(Input.GetMouseButtonDown(0)){
				mouseTarget = null;
				if(Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit)){
					mouseTarget = hit.collider.gameObject;
					SendAll(mouseTarget, "OnMouseDown");
				}
			}
			if(mouseTarget != null && Input.mouseButton){
				SendAll(mouseTarget, "OnMouseDrag");
			}else if(mouseTarget != null){
				SendAll(mouseTarget, "OnMouseUp");
				mouseTarget = null;
			}
		}

		static void Remove(GameObject obj){
			obj.destroyed = true;
			objects.Remove(obj);
			obj.transform.parent = null;
			while(obj.transform.childCount > 0){
				Remove(obj.transform.GetChild(0).gameObject);
			}
		}
	}

	public static class Application {
		public static void LoadLevel(string name){
			Engine.levelToLoad = name;
		}

		public static void Quit(){
			Engine.quit = true;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public static class Screen {
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed {
			set { generator = new System.Random(value); }
		}

		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range(int min, int max){
			return generator.Next(min, max);
		}

		/// <summary>
		/// Both ends are included.
		/// </summary>
		public static float Range(float min, float max){
			return min + (max - min) * generator.Next(0, int.MaxValue) / (int.MaxValue - 1f);
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static Vector3 mousePosition;
		/// <summary>
		/// Set by the host: the left button is held.
		/// </summary>
		public static bool mouseButton;
		/// <summary>
		/// Set by the host for one frame, as are the typed characters.
		/// </summary>
		public static KeyCode? keyPressed;
		public static string inputString = string.Empty;
		static bool wasHeld;

		public static bool GetMouseButtonDown(int button){
			return button == 0 && mouseButton && !wasHeld;
		}

		public static bool GetKeyDown(KeyCode key){
			return keyPressed == key;
		}

		internal static void EndFrame(){
			wasHeld = mouseButton;
			keyPressed = null;
			inputString = string.Empty;
		}
	}

	public static class GUI {
		public static Matrix4x4 matrix;
		/// <summary>
		/// The text field drawn in the last frame, for the host to show.
		/// </summary>
		public static string lastTextField;

		/// <summary>
		/// Gives the text plus what was typed in this frame, cut at the maximum length.
		/// </summary>
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style){
			text += Input.inputString;
			lastTextField = text.Length > maxLength ? text.Substring(0, maxLength) : text;
			return lastTextField;
		}
	}

	public class GUIStyle {
	}
}
