using UnityEngine;

// This simple class draws a red sphere in the editor at the point where powerups will spawn
public class PowerupSpawnPoint : MonoBehaviour
{
	/*###########################################################################
	 * Called by Unity when it is time to draw in the editor
	/ ###########################################################################*/
    void OnDrawGizmos()
    {
        // Draw a red sphere at the transforms position
    	Gizmos.color = Color.red;
        // Radius 0.5 gives a sphere one unit across. Gizmos draw only in the editor.
        Gizmos.DrawSphere (transform.position, 0.5f);
    }
}
