/*
 * Holds a static handle to the most recently started instance and, on demand, gathers the objects
 * tagged Player and hands their transforms to the UICombat component on CanvasCombat before
 * telling it to start the networked game.
 */
using UnityEngine;

public class GameNetworkManager : MonoBehaviour
{
	public static GameNetworkManager Instance;

	[Tooltip("The prefab to use for representing the player")]
	public GameObject playerPrefab;

	public GameObject[] PlayerNetwork;

	public GameObject uICombat;

	private Gamecontroller gamecontroller;

	private GameObject instance;

	public bool startgame;

	private void Start()
	{
		Instance = this;
		uICombat = GameObject.Find("CanvasCombat");
		gamecontroller = GameObject.Find("gamecontroller").GetComponent<Gamecontroller>();
		if (playerPrefab == null)
		{
			Debug.LogError("<Color=Red><b>Missing</b></Color> playerPrefab Reference. Please set it up in GameObject 'Game Manager'", this);
		}
	}

	public void PlayerSort()
	{
	}

	private void Update()
	{
	}

	public void FindPlayer()
	{
		if (GameObject.FindGameObjectsWithTag("Player") != null)
		{
			PlayerNetwork = GameObject.FindGameObjectsWithTag("Player");
			Debug.Log(PlayerNetwork.Length);
			for (int i = 0; i < PlayerNetwork.Length; i++)
			{
				// Fills aiplayer by index, so that array must already be at least as long as the
				// number of tagged players.
				uICombat.GetComponent<UICombat>().aiplayer[i] = PlayerNetwork[i].GetComponent<Transform>();
			}
			uICombat.GetComponent<UICombat>().NetstartGame();
		}
		else
		{
			Debug.Log("Player null");
		}
	}
}
