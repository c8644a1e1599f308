/*
 * Helpers on the scene's objects: a by-name index of an object's descendants, a sprite change, and
 * the black-out flag. The index is built depth-first, each child before its own children.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public static class GameObjectUtils
	{
		// every descendant of the object, by name
		public static Dictionary<string, GameObject> FindAllChildrenGameObject (GameObject parent)
		{
			Dictionary<string, GameObject> children = new Dictionary<string, GameObject> ();
			AddChildren (parent.transform, children);
			return children;
		}

		static void AddChildren (Transform parent, Dictionary<string, GameObject> children)
		{
			for (int i = 0; i < parent.childCount; i++) {
				Transform child = parent.GetChild (i);
				// Where two descendants share a name, the one met later replaces the earlier one;
				// the parent itself is never added.
				children [child.name] = child.gameObject;
				AddChildren (child, children);
			}
		}
	}

	public static class ImageUtils
	{
		public static void ChangeSprite (GameObject target, string spriteName)
		{
			// The target must already carry a UISprite.
			target.GetComponent<UISprite> ().spriteName = spriteName;
		}

		public static void ChangeSprite (Transform target, string spriteName)
		{
			ChangeSprite (target.gameObject, spriteName);
		}
	}

	public static class Effect
	{
		// the screen is black until the next scenery change
		public static bool blackOut;

		public static void InstantBlackOut ()
		{
			blackOut = true;
		}
	}
}
