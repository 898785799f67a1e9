using System.Collections.Generic;
using UnityEngine;

namespace SimpleTween {
	public delegate void Setter<T>(T value);

	/// <summary>
	/// A tween made with a duration runs from blend 0 to 1 over that many seconds of game time, updated each
	/// frame by a runner object.
	/// </summary>
	public abstract class Tween{
		private float duration,elapsed;
		public Tween(){}
		public Tween(float duration){
			this.duration=duration;
			TweenRunner.Add(this);
		}
		protected abstract void SetValue(float blend);
		/// <summary>
		/// Returns true once the end value is reached.
		/// </summary>
		internal bool Advance(float deltaTime){
			elapsed+=deltaTime;
			float blend=duration>0?Mathf.Clamp01(elapsed/duration):1;
			SetValue(blend);
			return blend>=1;
		}
	}

	internal class TweenRunner:MonoBehaviour{
		private static TweenRunner runner;
		private readonly List<Tween> tweens=new List<Tween>();
		internal static void Add(Tween tween){
			if(runner==null){
				GameObject host=new GameObject("SimpleTween");
				DontDestroyOnLoad(host);
				runner=host.AddComponent<TweenRunner>();
			}
			runner.tweens.Add(tween);
		}
		void Update(){
			tweens.RemoveAll(t=>t.Advance(Time.deltaTime));
		}
	}
}
