using System.Collections;
using UnityEngine;

/// <summary>
/// Scrolls this renderer's texture once across the shield over the duration, then puts it back.
/// </summary>
public class TextureShifter : MonoBehaviour
{
	public float duration = 1f;
	public Vector2 shift = new Vector2(0, 1);

	public void Zhixing()
	{
		StopCoroutine("Shift");
		StartCoroutine("Shift");
	}

	IEnumerator Shift()
	{
		Material material = GetComponent<Renderer>().material;
		float time = 0;
		while (time < duration)
		{
			time += Time.deltaTime;
			material.mainTextureOffset = shift * Mathf.Clamp01(time / duration);
			yield return null;
		}
		material.mainTextureOffset = Vector2.zero;
	}
}
