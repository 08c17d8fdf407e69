// Stand-in for the Unity engine: orthographic cameras, box colliders and raycasts, in the x,y plane.
using System;
using System.Linq;

namespace UnityEngine {
	public class Camera : Component {
		/// <summary>
		/// Screen pixels per world unit: the 1920x1080 screen spans 192x108 units around the camera.
		/// </summary>
		public const float pixelsPerUnit = 10f;

		/// <summary>
		/// The first camera of the scene.
		/// </summary>
		public static Camera main {
			get { return Engine.objects.Select(o => o.camera).FirstOrDefault(c => c != null); }
		}

		/// <summary>
		/// z is the distance in front of the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 point){
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (point.x - Screen.width / 2f) / pixelsPerUnit, eye.y + (point.y - Screen.height / 2f) / pixelsPerUnit, eye.z + point.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 point){
			Vector3 eye = transform.position;
			return new Vector3((point.x - eye.x) * pixelsPerUnit + Screen.width / 2f, (point.y - eye.y) * pixelsPerUnit + Screen.height / 2f, point.z - eye.z);
		}

		public Ray ScreenPointToRay(Vector3 point){
			return new Ray(ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction){
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	/// <summary>
	/// A box of the given size around the object's position.
	/// </summary>
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Contains(Vector3 point){
			return Math.Abs(point.x - transform.position.x) <= size.x / 2 && Math.Abs(point.y - transform.position.y) <= size.y / 2;
		}

		internal bool Overlaps(Collider other){
			Vector3 distance = other.transform.position - transform.position;
			return Math.Abs(distance.x) <= (size.x + other.size.x) / 2 && Math.Abs(distance.y) <= (size.y + other.size.y) / 2;
		}
	}

	public class BoxCollider : Collider {
	}

	public static class Physics {
		/// <summary>
		/// Hits the nearest active, enabled collider whose box holds the ray's x,y.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit){
			hit = new RaycastHit();
			foreach(Collider collider in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.collider)){
				if(collider != null && collider.enabled && collider.Contains(ray.origin) && (hit.collider == null || collider.transform.position.z < hit.collider.transform.position.z)){
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}
	}
}
