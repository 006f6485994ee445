// Stand-in for the Unibill billing plugin: the stores it bills through.
namespace Unibill.Impl
{
	public enum BillingPlatform { GooglePlay, AmazonAppStore, iOS, iOSAppStore }
}
