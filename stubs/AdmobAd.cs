// Stand-in for the AdMob ad plug-in, an ad service that is not rebuilt here. It shows no ad; it
// only keeps each call, for the host to print.
using System.Collections.Generic;

public class AdmobAd
{
	static AdmobAd instance=new AdmobAd();
	public List<string> calls=new List<string>();

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void LoadInterstitialAd(bool value)
	{
		calls.Add("LoadInterstitialAd("+value+")");
	}
}
