// Stand-in for Unity's scene loading. Engine scenes are not written: Main.txt lists the scene's objects by name,
// nested by tabs, with every name that the scripts look up. An object without children is an NGUI sprite that
// shows the sprite of its own name; ": UILabel", ": UIAtlas" or ": none" after a name gives it that component, or none.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			GameObject.sceneRoots.Clear ();
			List<string> lines = new List<string> ();
			using (StreamReader reader = new StreamReader (typeof(SceneManager).Assembly.GetManifestResourceStream (sceneName + ".txt"))) {
				for (string line = reader.ReadLine (); line != null; line = reader.ReadLine ()) {
					if (line.Trim ().Length > 0 && !line.StartsWith ("#")) {
						lines.Add (line);
					}
				}
			}
			List<GameObject> parents = new List<GameObject> ();
			for (int i = 0; i < lines.Count; i++) {
				int depth = lines [i].Length - lines [i].TrimStart ('\t').Length;
				string[] parts = lines [i].Trim ().Split (':');
				GameObject gameObject = new GameObject (parts [0].Trim ());
				parents.RemoveRange (depth, parents.Count - depth);
				if (depth > 0) {
					gameObject.transform.parent = parents [depth - 1].transform;
				}
				parents.Add (gameObject);
				bool hasChildren = i + 1 < lines.Count && lines [i + 1].Length - lines [i + 1].TrimStart ('\t').Length > depth;
				string component = parts.Length > 1 ? parts [1].Trim () : hasChildren ? "" : "UISprite";
				if (component == "UILabel") {
					gameObject.AddComponent<UILabel> ();
				} else if (component == "UIAtlas") {
					gameObject.AddComponent<UIAtlas> ();
				} else if (component == "UISprite") {
					gameObject.AddComponent<UISprite> ().spriteName = gameObject.name;
				}
			}
		}
	}
}
