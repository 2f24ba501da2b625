// A plain stand-in for the ad service's request class.
namespace AppodealAds.Unity.Api {
	public class AODAdRequest { }
}
