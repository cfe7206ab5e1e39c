// Stand-in for PygmyMonkey Advanced Builder's generated AppParameters (fixed build values).
namespace PygmyMonkey.AdvancedBuilder {
	public class AppParameters {
		static readonly AppParameters instance = new AppParameters();

		public static AppParameters Get { get { return instance; } }

		public string bundleVersion = "1.0";
	}
}

// MainMenuManager has `using PygmyMonkey.SteamWorkshopExample;`; a namespace only exists in a
// referenced assembly through a type in it.
namespace PygmyMonkey.SteamWorkshopExample {
	class NamespaceMarker {
	}
}
