// Stand-in for Unity's Transform: the nesting of the scene's objects and their local position.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 localPosition;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				} else {
					GameObject.sceneRoots.Remove (gameObject);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				} else {
					GameObject.sceneRoots.Add (gameObject);
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		// a child by name, or a descendant by a path of names separated by '/'
		public Transform Find (string path)
		{
			Transform current = this;
			foreach (string name in path.Split ('/')) {
				current = current.children.Find (child => child.name == name);
				if (current == null) {
					return null;
				}
			}
			return current;
		}
	}
}
