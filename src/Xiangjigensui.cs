/*
 * Turns this object to face the player every frame; any exception is swallowed.
 */
using UnityEngine;

public class Xiangjigensui : MonoBehaviour
{
	public Transform plc;

	private void Start()
	{
		plc = Object.FindObjectOfType<PlayerControl>().transform;
	}

	private void Update()
	{
		try
		{
			transform.LookAt(plc.transform);
		}
		catch
		{
		}
	}
}
