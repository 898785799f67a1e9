/*
 * Moves a ship and its camera between a sequence of stops, using DOTween to glide both toward
 * matching camera and ship path markers over one second. thisPosition indexes cameraPaths and
 * shipPaths together, so both arrays are expected to line up stop for stop. Next and Last step one
 * stop and clamp at the ends, while MoveToPlanet picks a stop from the saved mission number and
 * first snaps to the previous stop so the move plays from there.
 */
using DG.Tweening;
using UnityEngine;

public class MoveShipPath : MonoBehaviour
{
	public GameObject shipCamera;

	public GameObject ship;

	public GameObject[] ships;

	public Transform cameraPos;

	public Transform shipPos;

	public Transform cameraStartPos;

	public Transform shipStartPos;

	public GameObject[] cameraPaths;

	public GameObject[] shipPaths;

	public int thisPosition;

	private void Start()
	{
		if (PlayerPrefs.HasKey("airshipNub"))
		{
			ShowShip();
		}
	}

	private void Update()
	{
	}

	public void NextPosition()
	{
		thisPosition++;
		// Clamping checks shipPaths alone, so cameraPaths needs at least as many entries.
		if (thisPosition >= shipPaths.Length)
		{
			thisPosition = shipPaths.Length - 1;
		}
		shipCamera.transform.DOMove(cameraPaths[thisPosition].transform.position, 1f);
		ship.transform.DOMove(shipPaths[thisPosition].transform.position, 1f);
		ship.transform.DORotate(shipPaths[thisPosition].transform.rotation.eulerAngles, 1f);
	}

	public void LastPosition()
	{
		thisPosition--;
		if (thisPosition < 0)
		{
			thisPosition = 0;
		}
		shipCamera.transform.DOMove(cameraPaths[thisPosition].transform.position, 1f);
		ship.transform.DOMove(shipPaths[thisPosition].transform.position, 1f);
		ship.transform.DORotate(shipPaths[thisPosition].transform.rotation.eulerAngles, 1f);
	}

	public void RestStartPostion()
	{
		// Snaps position at once but animates rotation toward the current stop's marker.
		shipCamera.transform.position = cameraPos.position;
		ship.transform.position = shipPos.position;
		ship.transform.DORotate(shipPaths[thisPosition].transform.rotation.eulerAngles, 1f);
	}

	public void MoveToPlanet()
	{
		// Takes the tens digit of the mission number minus one: for 35, 35 / 10 = 3, 3 % 10 = 3,
		// minus 1 gives stop 2.
		thisPosition = PlayerPrefs.GetInt("UIMissionNumber") / 10 % 10 - 1;
		// Stop 0 and negative results, such as mission numbers under 10, start from the start
		// markers instead, at stop 0.
		if (thisPosition <= 0)
		{
			thisPosition = 0;
			shipCamera.transform.position = cameraStartPos.position;
			ship.transform.position = shipStartPos.position;
			ship.transform.rotation = shipStartPos.rotation;
			shipCamera.transform.DOMove(cameraPaths[0].transform.position, 1f);
			ship.transform.DOMove(shipPaths[0].transform.position, 1f);
			ship.transform.DORotate(shipPaths[0].transform.rotation.eulerAngles, 1f);
		}
		else if (thisPosition >= shipPaths.Length)
		{
			thisPosition = shipPaths.Length - 1;
			// Snaps to the stop before the last so the final move still animates one step.
			shipCamera.transform.position = cameraPaths[thisPosition - 1].transform.position;
			ship.transform.position = shipPaths[thisPosition - 1].transform.position;
			ship.transform.rotation = shipPaths[thisPosition - 1].transform.rotation;
			shipCamera.transform.DOMove(cameraPaths[thisPosition].transform.position, 1f);
			ship.transform.DOMove(shipPaths[thisPosition].transform.position, 1f);
			ship.transform.DORotate(shipPaths[thisPosition].transform.rotation.eulerAngles, 1f);
		}
		else
		{
			shipCamera.transform.position = cameraPaths[thisPosition - 1].transform.position;
			ship.transform.position = shipPaths[thisPosition - 1].transform.position;
			ship.transform.rotation = shipPaths[thisPosition - 1].transform.rotation;
			shipCamera.transform.DOMove(cameraPaths[thisPosition].transform.position, 1f);
			ship.transform.DOMove(shipPaths[thisPosition].transform.position, 1f);
			ship.transform.DORotate(shipPaths[thisPosition].transform.rotation.eulerAngles, 1f);
		}
	}

	public void ShowShip()
	{
		PlayerPrefs.GetInt("airshipNub");
	}
}
