/*
 * Shows an AdMob interstitial only when one has already loaded.
 */
using NewAdmob;

public class AdMediator
{
	public static void showInterstitial()
	{
		if (Admob.Interstitial.IsLoaded())
		{
			Admob.Interstitial.Show();
		}
	}
}
