// Stand-in for DarkTonic MasterAudio's PlaylistController: keeps the playlist's name, volume and state; a started playlist is written to standard output ("playlist: NAME").
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class PlaylistController : MonoBehaviour
	{
		static readonly List<PlaylistController> instances = new List<PlaylistController>();

		public bool isShuffle;
		public bool loopPlaylist = true;
		public bool isAutoAdvance = true;
		public float PlaylistVolume = 1f;

		public string PlaylistName { get; private set; }
		public bool IsPlaying { get; private set; }

		static PlaylistController()
		{
			Engine.OnReset += instances.Clear;
		}

		// The live controllers; when there is none, one is made on a kept object "PlaylistController".
		public static List<PlaylistController> Instances
		{
			get
			{
				instances.RemoveAll(pc => pc == null);
				if (instances.Count == 0)
				{
					GameObject go = new GameObject("PlaylistController");
					DontDestroyOnLoad(go);
					PlaylistController pc = go.AddComponent<PlaylistController>();
					if (!instances.Contains(pc)) instances.Add(pc);
				}
				return instances;
			}
		}

		void Awake()
		{
			if (!instances.Contains(this)) instances.Add(this);
		}

		void OnDestroy()
		{
			instances.Remove(this);
		}

		public void StartPlaylist(string playlistName)
		{
			PlaylistName = playlistName;
			IsPlaying = true;
			Console.WriteLine("playlist: " + playlistName);
		}

		public void StopPlaylist(bool onlyFadingClip = false)
		{
			IsPlaying = false;
		}

		public void PlayNextSong()
		{
			IsPlaying = PlaylistName != null;
		}

		public void FadeToVolume(float targetVolume, float fadeTime, Action callback = null)
		{
			PlaylistVolume = targetVolume;
			if (callback != null) callback();
		}
	}
}
