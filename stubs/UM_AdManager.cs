// A stand-in for the mobile ads plug-in: no network and no payments; each call prints one [ad] line.
using System;
using UnityEngine;

public class UM_AdManager
{
	public static readonly UM_AdManager instance = new UM_AdManager();

	int lastBannerId;

	public void Init() { Console.WriteLine("[ad] init"); }

	public int CreateAdBanner(TextAnchor anchor)
	{
		lastBannerId++;
		Console.WriteLine("[ad] banner " + lastBannerId + " created at " + anchor);
		return lastBannerId;
	}

	public void ShowBanner(int id) { Console.WriteLine("[ad] banner " + id + " shown"); }

	public void StartInterstitialAd() { Console.WriteLine("[ad] interstitial shown"); }
}
