// Stand-in for the mobile ad network's SDK: no ad is fetched. It holds which banners are shown,
// reports each ad as it is shown, and plays a rewarded video at once, to its end.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdNetwork
{
	public static readonly SortedSet<string> Banners = new SortedSet<string>();

	public static void ShowBanner(string position)
	{
		if (Banners.Add(position)) Engine.Print("ad banner " + position);
	}

	public static void HideBanner(string position)
	{
		Banners.Remove(position);
	}

	public static void ShowInterstitial()
	{
		Engine.Print("ad interstitial");
	}

	public static void ShowRewardedVideo(Action rewarded)
	{
		Engine.Print("ad rewarded video");
		rewarded();
	}
}
