// Stand-in for VoxelBusters Native Plugins' NPSettings: the store id and the product list.
namespace VoxelBusters.NativePlugins {
	public static class NPSettings {
		public static readonly ApplicationSettings Application = new ApplicationSettings();
		public static readonly BillingSettings Billing = new BillingSettings();
	}

	public class ApplicationSettings {
		public string StoreIdentifier = "app-store-id";
	}

	// The one product the game sells: the full game (UpgradeScene uses m_products[0]).
	public class BillingSettings {
		public BillingProduct[] Products = { new BillingProduct("full_game", "$2.99") };
	}
}
