/*
 * Hooks an action to an object's tap: SetOnClickEvent adds a ClickEventListener holding the
 * action, which the listener calls when the object gets the OnClick message.
 * ModificationColliderSize scales the object's box collider, adding one first if it has none.
 */
using System;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public static class ClickEvent
	{
		// the action runs when the object gets the message of the trigger that NGUI sends a tapped object
		public static void SetOnClickEvent (GameObject target, Action action, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick)
		{
			target.AddComponent<ClickEventListener> ().onClick = action;
		}

		public static void SetOnClickEvent (Transform target, Action action, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick)
		{
			SetOnClickEvent (target.gameObject, action, trigger);
		}

		public static void ModificationColliderSize (GameObject target, float widthScale, float heightScale)
		{
			BoxCollider collider = target.GetComponent<BoxCollider> ();
			if (collider == null) {
				collider = target.AddComponent<BoxCollider> ();
			}
			// Scales width and height but keeps depth: a size of 100 by 40 with scales 2 and 0.5
			// becomes 200 by 20.
			collider.size = new Vector3 (collider.size.x * widthScale, collider.size.y * heightScale, collider.size.z);
		}
	}

	public class ClickEventListener : MonoBehaviour
	{
		public Action onClick;

		void OnClick ()
		{
			onClick ();
		}
	}
}
