/*
 * Spawns scenery along the z axis when started and culls it around the main camera. Two coroutines
 * add, at 0.6-second intervals, 20 random planet props alternating left and right under this
 * transform and 32 road segments under airloadParent, then hide all their children. Each frame,
 * Youhua hides children more than 150 units ahead of the camera in z, shows the rest, and destroys
 * those more than 150 behind.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Xingqiu : MonoBehaviour
{
	public Transform airloadParent;

	private Transform cam;

	private string[] planNanem = new string[5] { "Planet_1", "Planet_2", "Planet_4", "Planet_5", "Scifi_Structure_2" };

	private int len = 20;

	private int isright = 80;

	private int z = 1;

	private void Start()
	{
		cam = Camera.main.transform;
		StartCoroutine("LoadPlenNode");
		StartCoroutine("LoadroadNode");
	}

	private void Update()
	{
		Youhua();
	}

	private void Youhua()
	{
		foreach (Transform planet in transform)
		{
			if (planet.position.z > cam.position.z + 150f)
			{
				planet.gameObject.SetActive(false);
			}
			else
			{
				planet.gameObject.SetActive(true);
			}
			if (planet.position.z < cam.position.z - 150f)
			{
				Object.Destroy(planet.gameObject);
			}
		}
		foreach (Transform road in airloadParent)
		{
			if (road.position.z > cam.position.z + 150f)
			{
				road.gameObject.SetActive(false);
			}
			else
			{
				road.gameObject.SetActive(true);
			}
			if (road.position.z < cam.position.z - 150f)
			{
				Object.Destroy(road.gameObject);
			}
		}
	}

	private IEnumerator LoadPlenNode()
	{
		for (int i = 0; i < len; i++)
		{
			int randomIndex = Random.Range(0, planNanem.Length);
			if (i % 2 == 0)
			{
				z = -1;
			}
			else
			{
				z = 1;
			}
			// Even i gives x = -80, odd gives 80; planets sit 110 apart from z = 240, so i = 3
			// lands at (80, 25, 570).
			Vector3 pos = new Vector3(isright * z, 25f, 240 + 110 * i);
			GameObject plan = Object.Instantiate(Resources.LoadAsync("scene/scenenode/" + planNanem[randomIndex]).asset, pos, Quaternion.identity, transform) as GameObject;
			// Range on ints excludes the upper bound, so tilt is -20 to 19 and scale 5 to 11.
			int tilt = Random.Range(-20, 20);
			plan.transform.eulerAngles = new Vector3(-25f, 0f, tilt);
			int scale = Random.Range(5, 12);
			plan.transform.localScale = new Vector3(scale, scale, scale);
			yield return new WaitForSeconds(0.6f);
			Resources.UnloadUnusedAssets();
		}
		foreach (Transform item in transform)
		{
			item.gameObject.SetActive(false);
		}
	}

	private IEnumerator LoadroadNode()
	{
		for (int i = 0; i < 32; i++)
		{
			Vector3 pos = new Vector3(0f, -2f, 200.8f + 87.9f * i);
			Object.Instantiate(Resources.LoadAsync("scene/scenenode/Air_Road").asset, pos, Quaternion.identity, airloadParent);
			yield return new WaitForSeconds(0.6f);
			Resources.UnloadUnusedAssets();
		}
		foreach (Transform item in airloadParent)
		{
			item.gameObject.SetActive(false);
		}
	}
}
