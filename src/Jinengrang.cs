using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's skills: a pick-up rolls one of four (0 super missile at the leader, 1 missile at the racer ahead,
/// 2 boost, 3 shield), at most two held and no two alike, as for the rivals in AI.AIRolljineng. A skill button
/// fires the skill in its slot and frees the slot.
/// </summary>
public class Jinengrang : MonoBehaviour
{
	public PlayerControl player;
	public List<int> jnshu = new List<int>();

	public void StartRoll()
	{
		int id = Random.Range(0, 4);
		// A roll that matches a held skill is wasted.
		if (jnshu.Count < 2 && !jnshu.Contains(id))
		{
			jnshu.Add(id);
			switch (id)
			{
				case 0:
					player.superMisslileFireFlage = true;
					break;
				case 1:
					player.misslileFireFlage = true;
					break;
				case 2:
					player.speedUpOpenFlage = true;
					break;
				case 3:
					player.shieldOpenFlage = true;
					break;
			}
		}
	}

	public void UseSkill(int slot)
	{
		if (slot >= jnshu.Count)
		{
			return;
		}
		int id = jnshu[slot];
		jnshu.RemoveAt(slot);
		switch (id)
		{
			case 0:
				player.DaFrist();
				break;
			case 1:
				player.DaQianFrist();
				break;
			case 2:
				player.Danqijiasu();
				break;
			case 3:
				player.ShieldOpen();
				break;
		}
	}
}
