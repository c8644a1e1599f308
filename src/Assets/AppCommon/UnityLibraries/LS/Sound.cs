using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	// Sound effects and voices from Resources, one AudioSource a channel; while sound is off nothing plays.
	public static class Sound
	{
		static bool soundEnabled = true;
		static float bgmVolume = 1f;
		static GameObject soundObject;
		static readonly Dictionary<int, AudioSource> channels = new Dictionary<int, AudioSource> ();

		public static void PlaySE (string path, int channel = 0)
		{
			if (!soundEnabled) {
				return;
			}
			if (soundObject == null) {
				soundObject = new GameObject ("Sound");
			}
			if (!channels.ContainsKey (channel)) {
				channels [channel] = soundObject.AddComponent<AudioSource> ();
			}
			channels [channel].Stop ();
			channels [channel].clip = Resources.Load<AudioClip> (path);
			channels [channel].Play ();
		}

		public static void StopSE (int channel)
		{
			if (channels.ContainsKey (channel)) {
				channels [channel].Stop ();
			}
		}

		public static bool IsPlayingSE (int channel)
		{
			return channels.ContainsKey (channel) && channels [channel].isPlaying;
		}

		public static void AllSoundStop ()
		{
			foreach (AudioSource source in channels.Values) {
				source.Stop ();
			}
		}

		public static void SetBGMVolume (float volume)
		{
			bgmVolume = volume;
		}

		// flips sound on or off, unless onlyShow, and shows the matching sprite on the switch
		public static void SoundEnableToggle (GameObject soundSwitch, string onSprite, string offSprite, bool onlyShow)
		{
			if (!onlyShow) {
				soundEnabled = !soundEnabled;
				AllSoundStop ();
			}
			ImageUtils.ChangeSprite (soundSwitch, soundEnabled ? onSprite : offSprite);
		}
	}
}
