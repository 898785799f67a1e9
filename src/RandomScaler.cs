/*
 * Gives the object a random scale once at start, picking each axis separately between minScale and
 * maxScale, so the object's proportions are not kept.
 */
using UnityEngine;
public class RandomScaler : MonoBehaviour {
	
	[Tooltip("The minimum scale value to use for this object")]
	public Vector3 minScale = Vector3.one;
	[Tooltip("The maximum scale value to use for this object")]
	public Vector3 maxScale = Vector3.one;
	
	void Start () {
		Vector3 newScale; 
		newScale.x = Mathf.Lerp(minScale.x, maxScale.x, Random.value);
		newScale.y = Mathf.Lerp(minScale.y, maxScale.y, Random.value);
		newScale.z = Mathf.Lerp(minScale.z, maxScale.z, Random.value);
		transform.localScale = newScale;
	}
	
}
