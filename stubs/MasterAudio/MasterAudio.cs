// Stand-in for DarkTonic MasterAudio's MasterAudio: sounds are written to standard output ("sound: NAME"); volumes are kept, fades take effect at once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class MasterAudio : MonoBehaviour
	{
		static MasterAudio instance;
		static readonly Dictionary<string, float> groupVolumes = new Dictionary<string, float>();

		public float crossFadeTime = 1f;

		public static float MasterVolumeLevel = 1f;

		static MasterAudio()
		{
			Engine.OnReset += () =>
			{
				instance = null;
				groupVolumes.Clear();
				MasterVolumeLevel = 1f;
			};
		}

		// The scene's MasterAudio, or one made on a kept object "MasterAudio" when there is none.
		public static MasterAudio Instance
		{
			get
			{
				if (instance == null) instance = FindObjectOfType<MasterAudio>();
				if (instance == null)
				{
					GameObject go = new GameObject("MasterAudio");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<MasterAudio>();
				}
				return instance;
			}
		}

		public static void PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, bool isChainLoop = false, bool isSingleSubscribedPlay = false)
		{
			// No sound plays: only the group name is written, and the volume, pitch, delay and
			// variation arguments are ignored.
			Console.WriteLine("sound: " + sType);
		}

		public static void FadeSoundGroupToVolume(string sType, float newVolume, float fadeTime)
		{
			// Takes the new volume at once and ignores fadeTime.
			groupVolumes[sType] = newVolume;
		}

		public static float GetGroupVolume(string sType)
		{
			float v;
			return groupVolumes.TryGetValue(sType, out v) ? v : 1f;
		}

		public static void FadePlaylistToVolume(float targetVolume, float fadeTime)
		{
			foreach (PlaylistController pc in PlaylistController.Instances) pc.FadeToVolume(targetVolume, fadeTime);
		}

		public static void StopAllPlaylists()
		{
			foreach (PlaylistController pc in PlaylistController.Instances) pc.StopPlaylist();
		}

		public static void StopPlaylist()
		{
			StopAllPlaylists();
		}

		public static void TriggerNextPlaylistClip()
		{
			foreach (PlaylistController pc in PlaylistController.Instances) pc.PlayNextSong();
		}
	}
}
