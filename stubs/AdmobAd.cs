// Stand-in for the AdMob ad service, not rebuilt: it shows no ad.
public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() { return instance; }

	public void LoadInterstitialAd(bool show) { }
}
