/*
 * Blinks the assigned object on and off every 0.3 seconds for as long as this component stays
 * enabled.
 */
using System.Collections;
using UnityEngine;

public class Uijiaocheng1 : MonoBehaviour {
    public GameObject dsadsa;

    void Start() {

    }
    void OnEnable() {
        StartCoroutine("xiaoshichuxian");
    }
    void OnDisable() {
        StopCoroutine("xiaoshichuxian");
    }
    IEnumerator xiaoshichuxian() {
        dsadsa.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        dsadsa.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        // Restarts itself by name so that the string-based StopCoroutine in OnDisable can halt the
        // loop.
        StartCoroutine("xiaoshichuxian");
    }

}
