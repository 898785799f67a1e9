/*
 * Enlarges the child "Image" to 1.3 times while a pointer is held on this object and sets it back
 * to 1 on release, with no animation between.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class Fanhuidianxia : MonoBehaviour {
    Image image;
    // Use this for initialization
    void Start () {
        // AddEventTrigger only reads the EventTrigger, so Start adds one first if absent.
        if (this.transform.gameObject.GetComponent<EventTrigger>() == null)
        {
            this.transform.gameObject.AddComponent<EventTrigger>();
        }
        image = transform.Find("Image").GetComponent<Image>();
        AddEventTrigger(transform, EventTriggerType.PointerDown, BianseDown);
        AddEventTrigger(transform, EventTriggerType.PointerUp, BianseUp);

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
        image.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
    }
    void BianseUp(BaseEventData arg0)
    {
        // Sets scale 1 rather than restoring whatever scale the image had before.
        image.transform.localScale = new Vector3(1,1,1);
    }
}
