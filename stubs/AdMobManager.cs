// Stand-in of the AdMob ad service, which can't be reached here: it only counts the interstitial ads asked for.
public class AdMobManager
{
    public static AdMobManager instance = new AdMobManager();

    public int interstitialAdsAsked;

    public void ShowInterstitialAd()
    {
        interstitialAdsAsked++;
    }
}
