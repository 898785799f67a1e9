/*
 * Records the chosen ship skin by storing its itemID under the PlayerPrefs key "ActiveSkin", which
 * persists between sessions; IsActiveSkin reports whether this item's id is the stored one.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public class ShipSkin : ShopItem
{
    //This is the ship model prefab to use
    [Tooltip("The player ship model prefab to use")]
    public GameObject modelPrefab;

    public override void OnActivated()
    {
        SetAsActiveSkin();
    }

    public override void Apply()
    {
        IsActiveSkin();
    }

    public bool IsActiveSkin()
    {
        return PlayerPrefs.GetString("ActiveSkin", "") == itemID;
    }

    private void SetAsActiveSkin()
    {
        PlayerPrefs.SetString("ActiveSkin", itemID);
    }

}
