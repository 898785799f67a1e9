/*
 * On section start, multiplies the player's speed by increaseFactor, so the increase compounds
 * each time, and shows message.
 */
using UnityEngine;

public class SpeedIncreaser : MonoBehaviour {

	[Tooltip("Factor to increase the speed by")]
	public float increaseFactor = 1.1f;
	[Tooltip("Message to display")]
	public string message = "Speed Increased!";
	
	public void OnSectionStarted() {
		GameManager.Player.speed *= increaseFactor;
		GameManager.ShowInfo(message);
	}
	
}
