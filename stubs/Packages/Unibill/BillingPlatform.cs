// Stand-in for the Unibill billing plugin: the stores it bills through.
namespace Unibill.Impl
{
	// Apple's store is named iOS in some scripts and iOSAppStore in others: one value under both names.
	public enum BillingPlatform { GooglePlay, AmazonAppStore, iOS, iOSAppStore = iOS }
}
