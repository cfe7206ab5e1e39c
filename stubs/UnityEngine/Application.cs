// Stand-in for UnityEngine.Application (scenes through Engine, the data folder, Quit/OpenURL written to standard output).
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20, tvOS = 31
	}

	public static class Application
	{
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(Engine.dataPath); return Path.GetFullPath(Engine.dataPath).TrimEnd('/', '\\'); }
		}
		/// <summary>
		/// Fixed answers: never the editor and always the Linux player, whatever the host.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int loadedLevel { get { return Engine.sceneIndex; } }
		public static string loadedLevelName { get { return Engine.sceneName; } }
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
		public static void Quit() { Console.WriteLine("Application.Quit"); }
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
	}
}
