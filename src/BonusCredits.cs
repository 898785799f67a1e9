using UnityEngine;

// This powerup instantly gives the player some extra credits
public class BonusCredits : Powerup
{
    // The amount of credits to give
    [Tooltip("The amount of credits to award")]
    public int bonusAmount = 500;

    /*###########################################################################
	 * Called when the player collects this powerup
	/ ###########################################################################*/
    public override void ApplyPowerup()
    {
        // Award extra credits
        GameManager.AwardCredits(bonusAmount);

        // Show an info in the corner informing the player
        GameManager.ShowInfo(infoText + " +" + bonusAmount);

        // Tell the powerup manager that we're done
        PowerupManager.OnPowerupCompleted(this);
    }

    /*###########################################################################
	 * Called when this powerup is cancelled
	/ ###########################################################################*/
    public override void Cancel()
    {
    }
}
