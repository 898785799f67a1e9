/*
 * When enabled, stores 0 under this level's LevelComplete key only if the key is absent, so saved
 * values stay untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour {

	public int levelCompleteNumber;


	void Start ()
    {
	}
	
	
	void Update () 
    {	
	}
	private void OnEnable()
	{
		if (!PlayerPrefs.HasKey("LevelComplete" + levelCompleteNumber))
		{
			PlayerPrefs.SetInt("LevelComplete" + levelCompleteNumber, 0);
		}
	}
}
