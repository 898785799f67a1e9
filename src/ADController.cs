using UnityEngine;

/// <summary>
/// The game's ads and analytics: float ad, interstitial (by chance), banner, rewarded videos that pay the store's
/// gold packs, and event reporting, all through the ad network.
/// </summary>
public class ADController
{
	public static ADController instence = new ADController();

	public void floatAD()
	{
		AdNetwork.ShowFloatAd();
	}

	public void hidefloatAD()
	{
		AdNetwork.HideFloatAd();
	}

	/// <summary>
	/// Shows an interstitial with the given percent chance.
	/// </summary>
	public void chapingAD(int percent)
	{
		if (Random.Range(0, 100) < percent)
		{
			AdNetwork.ShowInterstitial();
		}
	}

	public void bannerAD()
	{
		AdNetwork.ShowBanner();
	}

	public void hidebanner()
	{
		AdNetwork.HideBanner();
	}

	/// <summary>
	/// A video watched to its end pays its store pack; one that fails calls Shibaigoumai.
	/// </summary>
	public void playerVideoAD(string id)
	{
		AdNetwork.ShowRewardedVideo(id, (bool watched) =>
		{
			if (!watched)
			{
				UImain.instece.Shibaigoumai();
				return;
			}
			switch (id)
			{
				case "aideo01":
					UImain.instece.Goumaichenggeng1();
					break;
				case "aideo02":
					UImain.instece.Goumaichenggeng2();
					break;
				case "aideo03":
					UImain.instece.Goumaichenggeng3();
					break;
				case "aideo04":
					UImain.instece.Goumaichenggeng4();
					break;
			}
		});
	}

	public void Maidian(string eventName, string value1, string value2)
	{
		AdNetwork.ReportEvent(eventName, value1, value2);
	}

	public void ExitGame()
	{
		Application.Quit();
	}
}
