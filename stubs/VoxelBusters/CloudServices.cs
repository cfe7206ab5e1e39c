// Stand-in for VoxelBusters Native Plugins' cloud key-value store: a local file cloud.txt in the
// data folder, one "key=value" line each (values are single-line); Synchronise reports success.
using System;
using System.Collections.Generic;
using System.IO;

namespace VoxelBusters.NativePlugins {
	public class CloudServices {
		public static event Action<bool> KeyValueStoreDidSynchroniseEvent;

		static string FilePath {
			get { return Path.Combine(UnityEngine.Application.persistentDataPath, "cloud.txt"); }
		}

		static Dictionary<string, string> Read() {
			Dictionary<string, string> values = new Dictionary<string, string>();
			if (File.Exists(FilePath)) {
				foreach (string line in File.ReadAllLines(FilePath)) {
					int eq = line.IndexOf('=');
					if (eq > 0)
						values[line.Substring(0, eq)] = line.Substring(eq + 1);
				}
			}
			return values;
		}

		static void Write(Dictionary<string, string> values) {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values)
				lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(FilePath, lines);
		}

		// null when the key is not there.
		public string GetString(string key) {
			string value;
			return Read().TryGetValue(key, out value) ? value : null;
		}

		public void SetString(string key, string value) {
			Dictionary<string, string> values = Read();
			values[key] = value;
			Write(values);
		}

		public void RemoveKey(string key) {
			Dictionary<string, string> values = Read();
			if (values.Remove(key))
				Write(values);
		}

		public void Synchronise() {
			if (KeyValueStoreDidSynchroniseEvent != null)
				KeyValueStoreDidSynchroniseEvent(true);
		}
	}
}
