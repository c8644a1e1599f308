// Stand-in for Unity's Resources, AudioClip and AudioSource. There are no sound files: any path loads a blank
// placeholder clip of that name. An AudioSource prints what it plays and reports playing until it is stopped.
namespace UnityEngine
{
	public static class Resources
	{
		public static T Load<T> (string path) where T : Object, new()
		{
			return new T { name = path };
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			System.Console.WriteLine ("plays " + clip.name);
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}
}
