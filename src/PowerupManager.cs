using UnityEngine;

public static class PowerupManager
{
	/// <summary>
	/// A power-up that has done its work is removed.
	/// </summary>
	public static void OnPowerupCompleted(Powerup powerup)
	{
		Object.Destroy(powerup.gameObject);
	}
}
