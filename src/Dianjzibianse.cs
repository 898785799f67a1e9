/*
 * Darkens the child "Text" label to grey while a pointer is held on this object and sets it to
 * white on release, using EventTrigger entries added in Start.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class Dianjzibianse : MonoBehaviour {

    Text label;
    

	// Use this for initialization
	void Start () {
        // With any other child count no entries are added and label stays unset, so presses do
        // nothing.
        if(transform.childCount==1)
        {
            if (this.transform.gameObject.GetComponent<EventTrigger>() == null)
            {
                this.transform.gameObject.AddComponent<EventTrigger>();
            }
            label = transform.Find("Text").GetComponent<Text>();
            AddEventTrigger(transform, EventTriggerType.PointerDown, BianseDown);
            AddEventTrigger(transform, EventTriggerType.PointerUp, BianseUp);
        }
       
        
      
    }

	
	// Update is called once per frame
	void Update () {
		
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
        label.color = new Color(0.59f, 0.59f, 0.59f, 1);
    }
    void BianseUp(BaseEventData arg0)
    {
        // Release always sets pure white, so a label colour set in the scene is replaced on the
        // first release.
        label.color = new Color(1,1,1, 1);
    }
}
