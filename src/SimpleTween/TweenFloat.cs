/*
 * Tween subclasses that each drive one value type (float, int, Vector2, Vector3, Color) through a
 * setter delegate. Each constructor stores the setter and both endpoints, passes the duration to
 * the Tween base, and writes the start value at once. The base then calls SetValue with a blend
 * factor, and every override writes the linear mix start*(1-blend)+end*blend.
 */
using UnityEngine;

namespace SimpleTween {
	public class TweenFloat:Tween{
		protected Setter<float> setter;
		protected float startVal,endVal;
		public TweenFloat(){}
		public TweenFloat(Setter<float> set,float start,float end,float duration):base(duration){
			setter=set;
			startVal=start;
			endVal=end;
			// Pushes the start value right away, so the target shows it before any blending; the
			// parameterless constructor skips this and leaves setter unset.
			setter(start);
		}
		protected override void SetValue(float blend){
			setter(startVal*(1-blend)+endVal*blend);
		}
	}
	public class TweenInt:Tween{
		protected Setter<int> setter;
		protected float startVal,endVal;
		public TweenInt(){}
		public TweenInt(Setter<int> set,int start,int end,float duration):base(duration){
			setter=set;
			startVal=start;
			endVal=end;
			setter(start);
		}
		protected override void SetValue(float blend){
			// The mix is computed in float and then cast, which truncates toward zero: from 0 to 3
			// at blend 0.5 gives 1.5, which is written as 1.
			setter((int)(startVal*(1-blend)+endVal*blend));
		}
	}
	public class TweenVector2:Tween{
		protected Setter<Vector2> setter;
		protected Vector2 startVal,endVal;
		public TweenVector2(){}
		public TweenVector2(Setter<Vector2> set,Vector2 start,Vector2 end,float duration):base(duration){
			setter=set;
			startVal=start;
			endVal=end;
			setter(start);
		}
		protected override void SetValue(float blend){
			setter(startVal*(1-blend)+endVal*blend);
		}
	}
	public class TweenVector3:Tween{
		protected Setter<Vector3> setter;
		protected Vector3 startVal,endVal;
		public TweenVector3(){}
		public TweenVector3(Setter<Vector3> set,Vector3 start,Vector3 end,float duration):base(duration){
			setter=set;
			startVal=start;
			endVal=end;
			setter(start);
		}
		protected override void SetValue(float blend){
			setter(startVal*(1-blend)+endVal*blend);
		}
	}
	public class TweenColor:Tween{
		protected Setter<Color> setter;
		protected Color startVal,endVal;
		public TweenColor(){}
		public TweenColor(Setter<Color> set,Color start,Color end,float duration):base(duration){
			setter=set;
			startVal=start;
			endVal=end;
			setter(start);
		}
		protected override void SetValue(float blend){
			setter(startVal*(1-blend)+endVal*blend);
		}
	}
}
