using UnityEngine;

/// <summary>
/// What the item and level kit asks of the game: the racing player, info messages, and credits paid into the
/// player's gold, scaled by the shop's credit multiplier.
/// </summary>
public static class GameManager
{
	private static float creditMultiplier = 1f;

	public static PlayerControl Player
	{
		get { return Object.FindObjectOfType<PlayerControl>(); }
	}

	public static void ShowInfo(string text)
	{
		Debug.Log("Info: " + text);
	}

	public static void AwardCredits(int amount)
	{
		PlayerPrefs.SetInt("_gold", PlayerPrefs.GetInt("_gold") + (int)(amount * creditMultiplier));
	}

	public static void SetCreditMultiplier(float multiplier)
	{
		creditMultiplier = multiplier;
	}
}
