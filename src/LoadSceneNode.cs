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
        // Nodes 0 to 7 go under pa2, inactive until Loadstart2.
        StartCoroutine(UImanchuxian("0-8", pa2, false));
    }

    private void Update()
	{
	}

	public void Loadstart()
	{
        StartCoroutine(UImanchuxian("8-11", pa1, true));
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

	/// <summary>
	/// minanmax is "start-end" with end exclusive: "0-8" builds nodename[0] to [7], so nodename
	/// needs at least end entries. Existing children of praen are destroyed first.
	/// </summary>
	private IEnumerator UImanchuxian(string minanmax, Transform praen, bool isfalse)
	{
		foreach (Transform item in praen)
		{
            UnityEngine.Object.Destroy(item.gameObject);
        }
        string[] min = minanmax.Split('-');
        int pos = int.Parse(min[0]);
        int max = int.Parse(min[1]);
        for (int i = pos; i < max; i++)
        {
            GameObject lists = Instantiate(Resources.LoadAsync("scene/scenenode/" + nodename[i].gameObject.name).asset, nodename[i].position, nodename[i].rotation, praen) as GameObject;
            lists.transform.localScale = nodename[i].localScale;
            lists.SetActive(isfalse);
            // One node per 0.3 s, so "0-8" takes 2.4 s.
            yield return new WaitForSeconds(0.3f);
            Resources.UnloadUnusedAssets();
        }

    }

	public void destry()
	{
	}
}
