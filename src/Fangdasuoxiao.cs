/*
 * Loops a fade-and-grow pulse on this object's Image: alpha falls from 1 to 0 over two seconds
 * while scale rises from 0 to 1, then pauses half a second and repeats.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Fangdasuoxiao : MonoBehaviour
{
	private Image image;

	private void Start()
	{
		image = transform.GetComponent<Image>();
		StartCoroutine("bianse");
	}

	private void Update()
	{
	}

	private IEnumerator bianse()
	{
		float a = 1f;
		float scalenum = 1f;
		while (a > 0f)
		{
			a -= Time.deltaTime * 0.5f;
			image.color = new Color(image.color.r, image.color.g, image.color.b, a);
			image.transform.localScale = new Vector3(scalenum - a, scalenum - a, scalenum - a);
			yield return 1;
		}
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("bianse");
	}
}
