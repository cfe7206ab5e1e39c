// Stand-in for VoxelBusters Native Plugins' NPBinding: the store, cloud store and utility in use.
using VoxelBusters.NativePlugins;

public static class NPBinding {
	public static readonly Billing Billing = new Billing();
	public static readonly CloudServices CloudServices = new CloudServices();
	public static readonly Utility Utility = new Utility();
}
