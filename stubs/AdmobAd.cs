// Stand-in for the AdMob ad plug-in: shows no ads and calls no network. Only what the game calls.
public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() { return instance; }

	public void DestroyBannerAd() { }
}
