/*
 * Runs a repeating pulse for as long as the object is enabled, chosen by isbianse: either the
 * alpha of child "ImageBJ" or the uniform scale of this transform. Awake decides whether ImageBJ
 * holds a Text or an Image, and OnEnable, which runs after Awake, starts the matching coroutine by
 * name so OnDisable can stop it. Each coroutine restarts itself at its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class Donghuazbianse : MonoBehaviour {
    Transform beijingtu;
    public bool isbianse = true;
    bool isima;

    Transform tran;
	// Use this for initialization
	void Awake () {
        if(isbianse)
        {
            // A component converts to true only when present; beijingtu is this transform in both
            // branches, and only isima differs.
            if(transform.Find("ImageBJ").GetComponent<Text>())
            {
                beijingtu = transform;
                isima = false;
            }
            else
            {
                beijingtu = transform;
                isima = true;
            }
        }
        tran = transform;


    }

    private void OnEnable()
    {
        if(isbianse)
        {
            StartCoroutine("imagebj");
        }
        else
        {
            StartCoroutine("daxiao");
        }
     
    }
    private void OnDisable()
    {
        if (isbianse)
        {
            StopCoroutine("imagebj");
        }
        else
        {
            StopCoroutine("daxiao");
        }
          
    }

    // Update is called once per frame
    void Update () {
		
	}

    IEnumerator imagebj()
    {
        // Text mode rises in about half a second to full alpha, holds for one second, then falls;
        // Image mode rises in about one second to half alpha, holds 0.1 seconds, then falls.
        float clo = 0;
        while (clo < 1)
        {
            if(!isima)
            {
                clo += Time.deltaTime*2;
            }
            else
            {
                clo += Time.deltaTime;
            }
         
            if (!isima)
            {
                // ImageBJ and its component are looked up again on every frame rather than cached.
                beijingtu.Find("ImageBJ").GetComponent<Text>().color = new Color(beijingtu.Find("ImageBJ").GetComponent<Text>().color.r, beijingtu.Find("ImageBJ").GetComponent<Text>().color.g, beijingtu.Find("ImageBJ").GetComponent<Text>().color.b, clo);
            }
            else
            {
                beijingtu.Find("ImageBJ").GetComponent<Image>().color = new Color(beijingtu.Find("ImageBJ").GetComponent<Image>().color.r, beijingtu.Find("ImageBJ").GetComponent<Image>().color.g, beijingtu.Find("ImageBJ").GetComponent<Image>().color.b, clo*0.5f);
            }
          

            yield return 1;
        }
        if (!isima)
        {
            yield return new WaitForSeconds(1f);
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
        }
     
        // Clears any overshoot from the rising loop before fading out.
        clo = 1;
        while (clo > 0)
        {
            if (!isima)
            {
                clo -= Time.deltaTime*2;
            }
            else
            {
                clo -= Time.deltaTime;
            }
           
            if (!isima)
            {
                beijingtu.Find("ImageBJ").GetComponent<Text>().color = new Color(beijingtu.Find("ImageBJ").GetComponent<Text>().color.r, beijingtu.Find("ImageBJ").GetComponent<Text>().color.g, beijingtu.Find("ImageBJ").GetComponent<Text>().color.b, clo);
            }
            else
            {
                beijingtu.Find("ImageBJ").GetComponent<Image>().color = new Color(beijingtu.Find("ImageBJ").GetComponent<Image>().color.r, beijingtu.Find("ImageBJ").GetComponent<Image>().color.g, beijingtu.Find("ImageBJ").GetComponent<Image>().color.b, clo*0.5f);
            }   

            yield return 1;
        }
        clo = 0;
        StartCoroutine("imagebj");
    }
    IEnumerator daxiao()
    {
        float clo = 0;
        while (clo < 1)
        {
            clo += Time.deltaTime;
          
            // Overwrites the scale each frame between 1 and 1.1, about one second each way;
            // stopping mid-pulse leaves the last scale, and a restart begins again near 1.
            tran.transform.localScale = new Vector3(1 + clo * 0.1f, 1 + clo * 0.1f, 1 + clo * 0.1f);

            yield return 1;
        }
        clo = 1;
        while (clo > 0)
        {
            clo -= Time.deltaTime;

            tran.transform.localScale = new Vector3(1 + clo * 0.1f, 1 + clo * 0.1f, 1 + clo * 0.1f);

            yield return 1;
        }
        clo = 0;
        StartCoroutine("daxiao");
    }
}
