// Stand-in for Unity's Component, Behaviour, MonoBehaviour, BoxCollider and Vector3.
namespace UnityEngine
{
	public class Component : Object
	{
		/// <summary>
		/// A settable public field in this stub; Unity's gameObject is a read-only property.
		/// </summary>
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
}
