/*
 * Each frame moves zheg to the player's x and z, keeping its own height; does nothing without a
 * player.
 */
using UnityEngine;

public class Beijingzhuan : MonoBehaviour
{
	public Transform zheg;

	public PlayerControl player;

	private void Start()
	{
		player = Object.FindObjectOfType<PlayerControl>();
	}

	private void Update()
	{
		if (player)
		{
			zheg.transform.position = new Vector3(player.transform.position.x, zheg.transform.position.y, player.transform.position.z);
		}
	}
}
