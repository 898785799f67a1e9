using UnityEngine;

/// <summary>
/// Marks a level section that spawns power-ups at its PowerupSpawnPoint children.
/// </summary>
public class PowerupSpawner : MonoBehaviour
{
}
