using UnityEngine;

/* This requires that there is a powerup component on one of it's children defining what
 * the powerup will do */
public class PowerupCollectable : MonoBehaviour
{
    // A reference to the child powerup component
    private Powerup powerup;

    /*###########################################################################
	 * Called when this script is loaded in the scene by Unity
	/ ###########################################################################*/
    void Start()
    {
        // Get a reference to a child powerup component
        powerup = GetComponentInChildren<Powerup>();

        // Set this object's layer
        gameObject.layer = LayerMask.NameToLayer("Powerup");
    }

    /*###########################################################################
	 * Called by this object's child powerup when it is collected
	/ ###########################################################################*/
    public void OnCollected()
    {
        // detach the powerup component from the collectable
        powerup.transform.parent = null;
    }
}
