// Stand-in for the Unity engine: scene objects, their components, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object obj){
			return (object)obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Copies a GameObject with its children and components; references inside the copied tree
		/// point at the copies.
		/// </summary>
		public static Object Instantiate(Object original){
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			// The cast makes this stub accept only a GameObject, so passing a component throws;
			// Unity also copies a component's whole object and returns the matching copied
			// component.
			GameObject copy = Copy((GameObject)original, null, copies);
			copy.name = original.name + "(Clone)";
			foreach(Component component in copies.Values.OfType<Component>()){
				for(Type type = component.GetType(); type != typeof(Component); type = type.BaseType){
					foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
						field.SetValue(component, Map(field.GetValue(component), copies));
					}
				}
			}
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies){
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.localScale = original.transform.localScale;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach(Component component in original.components.Where(c => !(c is Transform))){
				// MemberwiseClone copies every field, private ones included. Map then remaps only
				// fields that hold an Object or an Object array. Unity copies only serialized
				// fields, and it also remaps references held in lists.
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if(clone is MonoBehaviour script){
					script.started = false;
				}
				copy.components.Add(clone);
				copies[component] = clone;
			}
			for(int i = 0; i < original.transform.childCount; i++){
				Copy(original.transform.GetChild(i).gameObject, copy.transform, copies);
			}
			return copy;
		}

		static object Map(object value, Dictionary<Object, Object> copies){
			if(value is Object obj && copies.TryGetValue(obj, out Object copy)){
				return copy;
			}
			if(value is Object[] list){
				Array mapped = (Array)list.Clone();
				for(int i = 0; i < list.Length; i++){
					mapped.SetValue(Map(list[i], copies), i);
				}
				return mapped;
			}
			return value;
		}

		/// <summary>
		/// The object and its children go at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj){
			// The cast means a component can't be destroyed on its own here and throws, whereas
			// Unity's Destroy on a component removes just that component.
			Engine.toDestroy.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public string tag;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : class {
			T found = GetComponent<T>();
			for(int i = 0; found == null && i < transform.childCount; i++){
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public static GameObject Find(string name){
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag){
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// Positions are kept relative to the parent, so children move with it; scale and rotation
	/// don't reach the children.
	/// </summary>
	public sealed class Transform : Component {
		Transform parentTransform;
		Vector3 localPosition;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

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

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index){
			return children[index];
		}

		public Transform FindChild(string name){
			return children.Find(c => c.name == name);
		}

		public void Translate(Vector3 translation){
			localPosition = localPosition + translation;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message){
			Console.WriteLine(message);
		}

		/// <summary>
		/// Runs the routine at once up to its first yield, as Unity does.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			Engine.StartRoutine(routine);
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}
}
