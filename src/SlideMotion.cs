/*
 * Moves the object back and forth between its start position and start plus offset along
 * motionCurve, once every cycleTime seconds, starting from a random phase.
 */
using UnityEngine;

public class SlideMotion : MonoBehaviour {

	public Vector3 offset = Vector3.up;
	public float cycleTime = 4;
	public AnimationCurve motionCurve = new AnimationCurve(new Keyframe(0,0), new Keyframe(0.5f,1), new Keyframe(1,0));
	
	private Vector3 startPos;
	private float phase;
	
	void Awake () {
		startPos = transform.localPosition;
		phase = Random.value;
	}
	
	void Update () {
		// The multiplier is capped at 1, so a slow player slows the cycle but a fast player never
		// speeds it up.
		float speedMultiplier = Mathf.Min(1, GameManager.Player.SpeedMultiplier);
		phase += (speedMultiplier * Time.deltaTime / cycleTime);
		phase = Mathf.Repeat(phase, 1);
		float interpolant = motionCurve.Evaluate(phase);
		
		transform.localPosition = Vector3.Lerp(startPos, startPos+offset, interpolant);
	}
}
