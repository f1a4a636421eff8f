// Stand-in for the ad service: no ad is shown here, it only prints which one would be.
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void ShowInterstitial() { Debug.Log("Ad: interstitial"); }
	public void ShowUnityadd() { Debug.Log("Ad: Unity ad"); }
}
