// Stands in for HeyZap's interstitial ads: a plain stand-in, no ad network.
public class HZInterstitialAd
{
	// the tag of the ad last asked for
	public static string shownTag;

	public static void show(string tag)
	{
		shownTag = tag;
	}
}
