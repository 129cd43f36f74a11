using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the StartApp banner and interstitials and the two rewarded videos. No scene holds it, so
/// Instance makes it when first asked.
/// </summary>
public class AdsManager
{
	static AdsManager instance;

	public static AdsManager Instance
	{
		get
		{
			if (instance == null) 
			{
				instance = new AdsManager ();
				RewardBasedVideoAd.Instance.OnAdRewarded += instance.HandleRewardBasedVideoRewarded;
			}
			return instance;
		}
	}

	public void ShowStartappStandardBannerAtTop ()
	{
		StartApp.BannerAd.ShowAtTop ();
	}

	public void HideStartappBannerAtTop ()
	{
		StartApp.BannerAd.Hide ();
	}

	public void InitStartApp ()
	{
		StartApp.InterstitialAd.Show ();
	}

	public void LevelComplete ()
	{
		StartApp.InterstitialAd.Show ();
	}

	public void Rewardedvideo ()
	{
		RewardBasedVideoAd.Instance.Show ();
	}

	public void ShowRewardedUnityADS ()
	{
		Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
	}

	/// <summary>
	/// The Google video rewards only the watch-video button, which sets isreward.
	/// </summary>
	void HandleRewardBasedVideoRewarded (object sender, EventArgs args)
	{
		if (gamecontroller.ins.isreward) 
		{
			gamecontroller.ins.isreward = false;
			gamecontroller.ins.rewarded_ ();
		}
	}

	void HandleShowResult (ShowResult result)
	{
		if (result == ShowResult.Finished) 
		{
			gamecontroller.ins.rewarded_ ();
		}
	}
}
