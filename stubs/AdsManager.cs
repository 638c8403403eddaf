// Stand-in for the ad network, which is not served here: no ad plays and nothing is granted.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public void ShowRewardedVideo()
	{
		Debug.Log("Rewarded video: no ad is served here, nothing granted");
	}
}
