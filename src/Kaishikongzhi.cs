/*
 * Runs the start-menu intro, with its path chosen in Start from the PlayerPrefs flags StartDenglu
 * and Firstdenglu. On the intro path, Feijikaiqilai flies the ship in and then grows the start
 * button. StartBtn then runs Kaishiyidong, a timed warp sequence of tweens, engine effects, sounds
 * and a tint fade. That sequence ends in UImanchuxian, which reveals the menu items one by one and
 * destroys the intro scenery. Coroutines are started by string name, so they depend on the method
 * names staying unchanged. The isfly and isload flags stop the level nodes from loading twice.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Kaishikongzhi : MonoBehaviour
{
	public Transform feichuan;

	public Transform taget;

	public GameObject shikong;

	public GameObject chuansong;

	public GameObject kaishiui;

	public GameObject cam;

	public GameObject feichuan22;

	public GameObject feijitag;

	public UImain uimans;

	public LoadSceneNode loadscene;

	public GameObject diqiu;

	public GameObject plantitle;

	public GameObject lighta;

	private bool isfly;

	private bool isload;

	public GameObject levecam;

	public Transform startbuybn;

	public Transform feijiqidianpos;

	public Transform biati;

	public Transform biaoyipos;

	public Transform[] uiman;

	public GameObject uiMa;

    private void Start()
	{
		// With Firstdenglu at 0 the intro stops at ui15obj. FirstKaishiGame then repeats the steps
		// of the else branch below.
		if (PlayerPrefs.GetInt("StartDenglu") == 0)
		{
			if (PlayerPrefs.GetInt("Firstdenglu") == 0)
			{
				cam.gameObject.SetActive(false);
                kaishiui.SetActive(false);
                feichuan.gameObject.SetActive(true);
                uiMa.gameObject.SetActive(false);
                uimans.ui15obj.SetActive(true);
            }
			else
			{
				cam.gameObject.SetActive(false);
                kaishiui.SetActive(false);
                feichuan.gameObject.SetActive(true);
                uiMa.gameObject.SetActive(false);
                // Once StartDenglu is 1, every later Start takes the last branch and goes straight
                // to the menu.
                PlayerPrefs.SetInt("StartDenglu", 1);
                StartCoroutine("Feijikaiqilai");
            }
		}
		else
		{
            cam.gameObject.SetActive(true);
            kaishiui.SetActive(false);
            feichuan.gameObject.SetActive(false);
            StartCoroutine("UImanchuxian");
        }
	}

	private void Yanfds()
	{
		taget.gameObject.SetActive(true);
        levecam.SetActive(false);
        uimans.UI1CareerModeButton();
	}

	public void FirstKaishiGame()
	{
        cam.gameObject.SetActive(false);
        kaishiui.SetActive(false);
        feichuan.gameObject.SetActive(true);
        uiMa.gameObject.SetActive(false);
        PlayerPrefs.SetInt("StartDenglu", 1);
        StartCoroutine("Feijikaiqilai");
    }

	private void Update()
	{
	}

	private IEnumerator Kaishiyidong()
	{
		isfly = true;
        cam.gameObject.SetActive(false);
        kaishiui.SetActive(false);
        // Both tweens last 15 s. The waits below (1 + 3.5 + 5.5 s, then the fade) overlap with
        // that flight.
        feichuan.gameObject.MoveTo(taget.position, 15f, 0f, EaseType.easeInOutCubic);
        feichuan.gameObject.RotateTo(new Vector3(0f, taget.eulerAngles.y, 0f), 15f, 0f, EaseType.easeInOutCubic);
        loadscene.Loadstart();
        yield return new WaitForSeconds(1f);
		// The engines of the LevelController on temporaryship3 stay on only from here until the
		// tint fade ends.
		Transform curran = uimans.temporaryship3.transform;
		foreach (GameObject engine in curran.GetComponent<LevelController>().Engines)
		{
			engine.SetActive(true);
		}
		shikong.SetActive(true);
		uimans.PlayMenuSound(14);
		yield return new WaitForSeconds(3.5f);
		chuansong.SetActive(true);
		uimans.PlayMenuSound(15);
		yield return new WaitForSeconds(5.5f);
		// Alpha starts near 0.408 and drops by 0.2 per second, so it reaches zero after about 2.04
		// s.
		float alf = 0.40784314f;
		while (alf > 0f)
		{
			alf -= Time.deltaTime * 0.2f;
			chuansong.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0.5372549f, 0f, 0.22745098f, alf));
			yield return 1;
		}
		foreach (GameObject engine in curran.GetComponent<LevelController>().Engines)
		{
			engine.SetActive(false);
		}
		// Feijilikai runs for 5 s, but the ship is hidden after 3 s. The coroutine keeps moving
		// the ship while it is inactive.
		StartCoroutine("Feijilikai");
		yield return new WaitForSeconds(3f);
		feichuan.gameObject.SetActive(false);
		cam.gameObject.SetActive(true);
		feichuan22.SetActive(false);
		StartCoroutine("UImanchuxian");
		uimans.PlayMenuSound(2);
	}

	public void StartBtn()
	{
		StartCoroutine("Kaishiyidong");
	}

	private IEnumerator Feijilikai()
	{
		float currset = 0f;
		while (currset < 5f)
		{
			currset += Time.deltaTime;
			// This subtracts the accumulated time, not the frame step, so the speed keeps rising.
			// At 60 fps the total drift over 5 s is about 750 units.
			feichuan22.transform.localPosition = new Vector3(feichuan22.transform.localPosition.x, feichuan22.transform.localPosition.y, feichuan22.transform.localPosition.z - currset);
			yield return 1;
		}
	}

	private IEnumerator StartButn()
	{
		float currset = 0f;
		while (currset < 1f)
		{
			// This reaches 1 in about 0.5 s. The last step can overshoot, so the scale is set to
			// exactly 1 afterwards.
			currset += Time.deltaTime * 2f;
			startbuybn.localScale = new Vector3(1f, currset, 1f);
			yield return 1;
		}
		startbuybn.localScale = new Vector3(1f, 1f, 1f);
	}

	private IEnumerator Feijikaiqilai()
	{
		uimans.RefreshUnlock();
        yield return new WaitForSeconds(0.5f);
        feichuan22.gameObject.MoveTo(feijiqidianpos.position, 4f, 0f, EaseType.easeInOutCubic);
        biati.gameObject.MoveTo(biaoyipos.position, 4f, 0f, EaseType.easeInOutCubic);
        uimans.PlayMenuSound(16);
        yield return new WaitForSeconds(5f);
        kaishiui.gameObject.SetActive(true);
        StartCoroutine("StartButn");
        uimans.PlayMenuSound(8);
    }

	public IEnumerator UImanchuxian()
	{
		// isload limits this load to one call. If Kaishiyidong has set isfly, it has already
		// called Loadstart.
		if (!isload)
		{
			if (!isfly)
			{
				loadscene.Loadstart();
			}
			isload = true;
		}
		// All items are hidden first, then shown in array order, 0.15 s apart, after a 0.3 s
		// delay.
		foreach (Transform uimansobj in uiman)
		{
			uimansobj.gameObject.SetActive(false);
		}
		uiMa.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		for (int i = 0; i < uiman.Length; i++)
		{
			uiman[i].gameObject.SetActive(true);
			yield return new WaitForSeconds(0.15f);
		}
		// The intro objects are destroyed only after the last menu item appears.
		UnityEngine.Object.Destroy(shikong);
        UnityEngine.Object.Destroy(chuansong);
        UnityEngine.Object.Destroy(diqiu);
        UnityEngine.Object.Destroy(plantitle);
        UnityEngine.Object.Destroy(lighta);
        ADController.instence.floatAD();
        print("floatAD");
    }
}
