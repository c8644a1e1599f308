// Stand-in for Unity's PlayerPrefs: string values by key, kept in a file so that they last from one run of the
// program to the next.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		// the file of the keys; setting it reads them again from there, as a new start of the program does
		public static string filePath {
			get { return path; }
			set {
				path = value;
				values = null;
			}
		}

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (File.Exists (path)) {
						foreach (string line in File.ReadAllLines (path)) {
							string[] keyValue = line.Split ('\t');
							values [keyValue [0]] = keyValue [1];
						}
					}
				}
				return values;
			}
		}

		public static string GetString (string key, string defaultValue = "")
		{
			string value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			Values [key] = value;
		}

		public static void DeleteKey (string key)
		{
			Values.Remove (key);
		}

		public static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> keyValue in Values) {
				lines.Add (keyValue.Key + "\t" + keyValue.Value);
			}
			File.WriteAllLines (path, lines);
		}
	}
}
