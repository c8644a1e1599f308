/*
 * Ties a screen to its layout, found once by name, and finds the layout's descendants by name.
 */
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public class SceneryBase
	{
		public GameObject selfLayout;

		public SceneryBase (string layoutName)
		{
			selfLayout = GameObject.Find (layoutName);
		}

		// a descendant of the layout, by name
		public GameObject Find (string name)
		{
			GameObject found;
			// Null where no descendant has that name.
			GameObjectUtils.FindAllChildrenGameObject (selfLayout).TryGetValue (name, out found);
			return found;
		}
	}
}
