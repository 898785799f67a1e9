/*
 * While a pointer is held on this button, the child "Image" is shown and pulses in alpha and
 * scale, and release hides it. With beijing set, child "ImageBJ" pulses in alpha for as long as
 * the object is enabled. Both pulses are coroutines started and stopped by name that restart
 * themselves at their end, so one stop by name ends the whole cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class Btnanxia : MonoBehaviour {

    Image image;
    Image beijingtu;

    public bool beijing = false;

	// Use this for initialization
	void Start () {
		// AddEventTrigger only reads the EventTrigger, so one must exist before the two
		// registrations below.
		if(this.transform.gameObject.GetComponent<EventTrigger>()==null)
        {
              this.transform.gameObject.AddComponent<EventTrigger>();
        }
        image = transform.Find("Image").GetComponent<Image>();
        AddEventTrigger(transform, EventTriggerType.PointerDown,BianseDown);
        AddEventTrigger(transform, EventTriggerType.PointerUp, BianseUp);
        if(beijing)
        {
            beijingtu = transform.Find("ImageBJ").GetComponent<Image>();

        }

    }

    private void OnEnable()
    {
        if(beijing)
        {
            beijingtu = transform.Find("ImageBJ").GetComponent<Image>();
            // OnEnable runs before Start, so this lookup, not the one in Start, supplies beijingtu
            // to the first pulse.
            StartCoroutine("imagebj");
        }
      
    }
    private void OnDisable()
    {
        if (beijing)
        {
            StopCoroutine("imagebj");
      
        }
    }
    public void AddEventTrigger(Transform insObject, EventTriggerType eventType, UnityAction<BaseEventData> myFunction)
    {
        EventTrigger trigger = insObject.GetComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventType;
        entry.callback.AddListener(myFunction);
        trigger.triggers.Add(entry);
    }
    void BianseDown(BaseEventData arg0)
    {
        StartCoroutine("down");
        
       
    }
    IEnumerator down()
    {
        image.gameObject.SetActive(true);
        float clo = 0;
        while (clo < 1)
        {
            // At 60 fps clo grows about 0.033 per frame and reaches 1 in roughly 15 frames, so
            // each half of the pulse lasts about half a second; alpha peaks at 0.4 and scale at
            // 1.1.
            clo += Time.deltaTime*2;
            image.color = new Color(image.color.r, image.color.g, image.color.b, clo * 0.4f);
            image.transform.localScale = new Vector3(1 + clo * 0.1f, 1 + clo * 0.1f, 1 + clo * 0.1f);
            yield return 1;
        }
        clo = 1;
        while (clo > 0)
        {
            clo -= Time.deltaTime * 2;
            image.color = new Color(image.color.r, image.color.g, image.color.b, clo*0.4f);
            image.transform.localScale = new Vector3(1 + clo * 0.1f, 1 + clo * 0.1f, 1 + clo * 0.1f);

            yield return 1;
        }
        clo = 0;
        StartCoroutine("down");

    }
    void BianseUp(BaseEventData arg0)
    {
        StopCoroutine("down");
        // Releasing also ends the background pulse, which only starts again on the next OnEnable.
        StopCoroutine("imagebj");
        image.gameObject.SetActive(false);
    
    }
    IEnumerator imagebj()
    {   float clo = 0;
        while (clo < 1)
        {
            // No factor here, so each half lasts about one second and alpha peaks at 0.3.
            clo += Time.deltaTime;
            beijingtu.color = new Color(beijingtu.color.r, beijingtu.color.g, beijingtu.color.b, clo * 0.3f);
          

            yield return 1;
        }
        clo = 1;
        while (clo > 0)
        {
            clo -= Time.deltaTime;
            beijingtu.color = new Color(beijingtu.color.r, beijingtu.color.g, beijingtu.color.b, clo * 0.3f);
           

            yield return 1;
        }
        clo = 0;
        StartCoroutine("imagebj");
    }
}
