using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A shop entry showing whether its item is owned.
/// </summary>
public class ShopMenuItem : MonoBehaviour
{
	public ShopItem item;
	public Text statusText;

	protected virtual void Awake()
	{
		if (statusText == null)
		{
			statusText = GetComponentInChildren<Text>();
		}
	}

	void Start()
	{
		UpdateStatus();
	}

	public virtual void UpdateStatus()
	{
		statusText.text = item.IsOwned ? "OWNED" : "";
	}
}
