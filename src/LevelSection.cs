/*
 * Base for sections that decide per row and per block what to spawn and when they end.
 */
using UnityEngine;

public abstract class LevelSection : MonoBehaviour {

	protected PowerupSpawner powerupSpawner;
	public PowerupSpawner PowerupSpawner {
		get { return powerupSpawner; }
	}

	/// <summary>
	/// The property stays null before Start runs, or if the object has no PowerupSpawner.
	/// </summary>
	void Start() {
		powerupSpawner = GetComponent<PowerupSpawner>();
	}
	
	public abstract void StartNewBlockRow(float zPos);
	public abstract GameObject GenerateBlock(float xPos, float zPos);
	public abstract bool IsCompleted();
	public abstract void Reset();
	
}
