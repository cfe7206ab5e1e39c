// Stand-in for VoxelBusters Native Plugins' Utility: opening the store page writes its link.
using System;

namespace VoxelBusters.NativePlugins {
	public class Utility {
		public void OpenStoreLink(string storeIdentifier) {
			Console.WriteLine("store link: " + storeIdentifier);
		}
	}
}
