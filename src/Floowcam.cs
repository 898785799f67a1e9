/*
 * Keeps this object at its starting offset from the target; Lerp clamps t at one, so it
 * effectively snaps.
 */
using UnityEngine;

public class Floowcam : MonoBehaviour
{
	
	public GameObject target;


	private float smooth = 1000;
	
	private Vector3 offset;
	
	void Start () {
		
	offset  = transform.position - target.transform.position;
	}
	
	void Update () {
		
      Vector3 goPos = offset+target.transform.position ;
	  transform.position = Vector3.Lerp(transform.position, goPos,Time.deltaTime* smooth);
		
	}
}
