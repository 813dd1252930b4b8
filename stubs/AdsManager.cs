// Stand-in for the game's ad manager and the ad networks behind it, which can't be reached here: no ad is shown.
using UnityEngine;

public class AdsManager : MonoBehaviour {

	private static AdsManager instance;

	public static AdsManager Instance
	{
		get { return instance; }
	}

	// Set only by a test's own call: the rewarded video is watched to the end.
	internal bool videoWatched;

	void Awake()
	{
		instance = this;
	}

	public void ShowUnityAdmobHeyzap()
	{
		Debug.Log("No ad shown here");
	}

	public void ShowRewardedAd()
	{
		if (videoWatched)
		{
			GameManager.Instance.RewardedAdShown();
		}
		else
		{
			GameManager.Instance.videonot.SetActive(true);
		}
	}
}
