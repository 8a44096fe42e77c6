// Stand-ins for the game's plug-ins: AdsManager (ad networks: shows no ad, prints each call as a line),
// SocialNetworks (the share sheet: prints what it would get), EffectManager (a text-effect component:
// keeps its Text, animates nothing) and MotionBlur (an image effect only switched on and off).
using System;
using UnityEngine;

public class AdsManager {
	static AdsManager shared;
	public static AdsManager SharedObject() => shared ??= new AdsManager();
	static void Log(string call) { Console.WriteLine("ads: " + call + " (no ad)"); }
	public void ShowBanner() { Log("ShowBanner"); }
	public void HideBanner() { Log("HideBanner"); }
	public void ShowAdmobInterstitial() { Log("ShowAdmobInterstitial"); }
	public void HideAdmobInterstitial() { Log("HideAdmobInterstitial"); }
	public void HideHeyzapInterstitial() { Log("HideHeyzapInterstitial"); }
	public void ShowUnityADS() { Log("ShowUnityADS"); }
}

public static class SocialNetworks {
	public static string last_shared;
	public static void ShareURL(string title, string url) {
		last_shared = title + " " + url;
		Console.WriteLine("share sheet: " + last_shared);
	}
}

public class EffectManager : MonoBehaviour {
	public string Text;
	public void PlayAnimation(float delay) { }
}

public class MotionBlur : MonoBehaviour {
}
