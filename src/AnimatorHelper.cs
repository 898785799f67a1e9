using UnityEngine;

/// <summary>
/// Plays a state of this object's Animator (the menu camera's fly animations).
/// </summary>
public class AnimatorHelper : MonoBehaviour
{
	public void Play(string state)
	{
		GetComponent<Animator>().Play(state);
	}
}
