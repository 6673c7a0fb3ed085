// Stand-in for the ad service, which is not rebuilt: each call writes one line saying what was asked.
public class AdsManager
{
	static AdsManager shared = new AdsManager();

	public static AdsManager SharedObject() { return shared; }
	public void ShowBanner() { UnityEngine.Debug.Log("Ads: ShowBanner"); }
	public void HideBanner() { UnityEngine.Debug.Log("Ads: HideBanner"); }
	public void ShowAdmobInterstitial() { UnityEngine.Debug.Log("Ads: ShowAdmobInterstitial"); }
	public void HideAdmobInterstitial() { UnityEngine.Debug.Log("Ads: HideAdmobInterstitial"); }
}
