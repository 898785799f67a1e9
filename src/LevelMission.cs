/*
 * Start looks up three children and the button under MissionAccomplish by name and stores them in
 * the public fields, replacing inspector values; a missing child leaves its field null.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LevelMission : MonoBehaviour {

    public Transform missionInitialize;
    public Transform mission;
    public Transform missionAccomplish;

    public Transform missionAccomplishNextBttton;

    // Use this for initialization
    void Start () {

        missionInitialize = transform.Find("MissionInitialize");
        mission = transform.Find("Mission");
        missionAccomplish = transform.Find("MissionAccomplish");

        missionAccomplishNextBttton = transform.Find("MissionAccomplish/Button");


    }

    // Update is called once per frame
    void Update () {
		
	}
}
