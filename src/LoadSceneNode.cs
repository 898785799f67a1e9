/*
 * Fills two parents with prefabs loaded from Resources under scene/scenenode/. Each prefab is
 * named after a placeholder in nodename, and it copies that placeholder's position, rotation and
 * scale. Start loads placeholders 0–7 inactive under pa2, and Loadstart loads 8–10 active under
 * pa1. The remaining methods show, hide or destroy pa2's children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadSceneNode : MonoBehaviour
{
	public Transform pa1;

	public Transform pa2;

	public Transform[] nodename;

	private void Start()
	{
        StartCoroutine(LoadNodes("0-8", pa2, false));
    }

    private void Update()
	{
	}

	public void Loadstart()
	{
        StartCoroutine(LoadNodes("8-11", pa1, true));
    }

	public void Loadstart2()
	{
		foreach (Transform item in pa2)
		{
			item.gameObject.SetActive(true);
		}
	}

	public void destoryLoadstart2()
	{
		foreach (Transform item in pa2)
		{
			item.gameObject.SetActive(false);
		}
	}

	public void destoryLoadstart3()
	{
		foreach (Transform item in pa2)
		{
            UnityEngine.Object.Destroy(item.gameObject);
        }
    }

	private IEnumerator LoadNodes(string minanmax, Transform praen, bool active)
	{
		// The target parent's old children are cleared first, so a repeated call does not
		// duplicate nodes.
		foreach (Transform item in praen)
		{
            UnityEngine.Object.Destroy(item.gameObject);
        }
        // Max is exclusive, so "8-11" gives min 8 and max 11 and loads indices 8, 9 and 10.
        string[] bounds = minanmax.Split('-');
        int min = int.Parse(bounds[0]);
        int max = int.Parse(bounds[1]);
        for (int i = min; i < max; i++)
        {
            GameObject node = Instantiate(Resources.LoadAsync("scene/scenenode/" + nodename[i].gameObject.name).asset, nodename[i].position, nodename[i].rotation, praen) as GameObject;
            node.transform.localScale = nodename[i].localScale;
            node.SetActive(active);
            // Nodes appear 0.3 s apart, and unused assets are released after each one.
            yield return new WaitForSeconds(0.3f);
            Resources.UnloadUnusedAssets();
        }

    }

	public void destry()
	{
	}
}
