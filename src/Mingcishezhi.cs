/*
 * Keeps one player's entry in the combat UI's rank list at the slot for its current rank. Each
 * frame, if mingci differs from the last shown rank mingci2, a coroutine moves the entry at index
 * playerID to the slot at index mingci with a short scale pulse, then records the rank as shown.
 * Otherwise the entry is snapped to that slot.
 */
using DG;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mingcishezhi : MonoBehaviour
{
    UICombat uICombat;
    public bool isdead;
    public int mingci;
    public string playerName;
    public int mingci2;
    public int playerID;
    public int huoIndex;
    public GameObject beiyongplauer;
    public bool iszhixing;

    void Start()
    {
        uICombat = GameObject.Find("gamecontroller").GetComponent<Gamecontroller>().uICombat;
        if(gameObject.layer== 8)
        {
            playerName = PlayerPrefs.GetString("NickName");
        }
    }

    void Update()
    {
        if (!iszhixing)
        {
            if (mingci2 != mingci)
            {
                StartCoroutine("Mingzicibian");
                // While the coroutine runs, mingci2 still differs from mingci, so this flag alone
                // stops Update from starting another animation.
                iszhixing = true;
            }
            else
            {
                uICombat.mingciUI[playerID].position= uICombat.mingciPos[mingci].position;
            }
        }
    }
    public void Yanchizhixing()
    {
        StartCoroutine("Mingzicibian");
    }
    IEnumerator Mingzicibian()
    {
        uICombat.mingciUI[playerID].gameObject.MoveTo(uICombat.mingciPos[mingci].position,0.2f, 0, EaseType.linear);
        uICombat.mingciUI[playerID].gameObject.ScaleTo(new Vector3(1.1f, 1.1f, 1.1f), 0.1f,0, EaseType.linear);
        yield return new WaitForSeconds(0.1f);
        uICombat.mingciUI[playerID].gameObject.ScaleTo(new Vector3(1, 1, 1), 0.05f, 0, EaseType.linear);
        yield return new WaitForSeconds(0.1f);
        // The rank is recorded only after both waits, about 0.2 seconds in total.
        mingci2 = mingci;
        iszhixing = false;
    }

   
}
