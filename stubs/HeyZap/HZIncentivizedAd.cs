// Stands in for HeyZap's incentivized (rewarded video) ads: a plain stand-in, no ad network.
public class HZIncentivizedAd
{
	// no ad is available unless a test's own call sets it
	public static bool available;

	// the tag of the ad last asked for
	public static string shownTag;

	public static bool isAvailable(string tag)
	{
		return available;
	}

	public static void show(string tag)
	{
		shownTag = tag;
	}
}
