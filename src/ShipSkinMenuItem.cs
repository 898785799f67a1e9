/*
 * Shop entry for a ship skin; its status text reads ACTIVE while that skin is active.
 */
using UnityEngine;

public class ShipSkinMenuItem : ShopMenuItem
{
	private ShipSkin skin;

	protected override void Awake()
	{
		base.Awake();
		skin = item as ShipSkin;
	}

	public override void UpdateStatus()
	{
		base.UpdateStatus();
		if (skin && skin.IsActiveSkin())
		{
			statusText.text = "ACTIVE";
		}
	}
}
