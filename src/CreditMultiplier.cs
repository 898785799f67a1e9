using UnityEngine;

// This shop item multiplies any credits the player collects.
public class CreditMultiplier : ShopItem
{
    // What factor to multiply by (2 = double, 3 = triple etc)
    [Tooltip("The factor to increase the value of collected credits by")]
    public float creditMultiplier = 2f;

    /*###########################################################################
	 * Called when this shop item is applied (either on awake or when bought)
	/ ###########################################################################*/
    public override void Apply()
    {
        // Hands the factor to GameManager as is; how collected credits are scaled by it is decided
        // there.
        GameManager.SetCreditMultiplier(creditMultiplier);
    }
}
