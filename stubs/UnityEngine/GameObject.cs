// Stand-in for Unity's UnityEngine.Object and GameObject: named objects in the scene, their components,
// their active state and the messages that Unity sends them. Only the members that the game calls.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		// the root objects of the loaded scene, as Unity keeps them
		public static readonly List<GameObject> sceneRoots = new List<GameObject> ();

		readonly List<Component> components = new List<Component> ();
		bool active = true;

		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			sceneRoots.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		// calls every method of that name, without arguments, on the object's components
		public void SendMessage (string methodName)
		{
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				if (method == null) {
					continue;
				}
				try {
					method.Invoke (component, null);
				} catch (TargetInvocationException e) {
					ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				}
			}
		}

		// an active object by name, or by a path from a root object
		public static GameObject Find (string name)
		{
			foreach (GameObject root in sceneRoots) {
				Transform found = name.Contains ("/") ? FindPath (root, name) : FindActive (root.transform, name);
				if (found != null && found.gameObject.activeInHierarchy) {
					return found.gameObject;
				}
			}
			return null;
		}

		static Transform FindPath (GameObject root, string path)
		{
			int slash = path.IndexOf ('/');
			return root.name == path.Substring (0, slash) ? root.transform.Find (path.Substring (slash + 1)) : null;
		}

		static Transform FindActive (Transform transform, string name)
		{
			if (!transform.gameObject.activeSelf) {
				return null;
			}
			if (transform.name == name) {
				return transform;
			}
			for (int i = 0; i < transform.childCount; i++) {
				Transform found = FindActive (transform.GetChild (i), name);
				if (found != null) {
					return found;
				}
			}
			return null;
		}
	}
}
