// Stand-in for the Google Mobile Ads plugin's types, an ad service: the bare types its interfaces name.
namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }
}
