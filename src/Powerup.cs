using UnityEngine;

// This is the base class for all powerups (health regen, extra credits etc).
public abstract class Powerup : MonoBehaviour
{
    // An audioclip to play when this powerup is collected
    [Tooltip("An audioclip to play when the powerup is collected")]
    public AudioClip collectedSfx;

    // A message to display when this powerup is collected
    [Tooltip("A message to display when the powerup is collected")]
    public string infoText;

    // Called when this powerup is applied to the player (eg they collect it)
    public abstract void ApplyPowerup();

    // Called when this powerup needs to be cancelled
    public abstract void Cancel();
}
