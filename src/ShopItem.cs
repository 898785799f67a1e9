using UnityEngine;

/// <summary>
/// Base of the shop's items. An owned item (its "ShopItem" + itemID key set to 1) is applied on awake.
/// </summary>
public abstract class ShopItem : MonoBehaviour
{
	public string itemID;

	public bool IsOwned
	{
		get { return PlayerPrefs.GetInt("ShopItem" + itemID) == 1; }
	}

	protected virtual void Awake()
	{
		if (IsOwned)
		{
			Apply();
		}
	}

	public virtual void OnActivated()
	{
	}

	public abstract void Apply();
}
