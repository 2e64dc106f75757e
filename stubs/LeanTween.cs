// Stand-in for the LeanTween tween library: move tweens a RectTransform's anchored position and scale
// its scale, in a straight line over the given seconds, ticked by the frame loop; a pingPong tween
// goes back and forth for ever. Eases are taken but not rebuilt.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { easeSpring, pingPong }

public class LTDescr {
	internal RectTransform target;
	internal bool scales, pingPong;
	internal Vector3 from, to;
	internal float time, elapsed;
	public LTDescr setEase(LeanTweenType easeType){ return this; }
	public LTDescr setLoopType(LeanTweenType loopType){ pingPong=loopType==LeanTweenType.pingPong; return this; }
}

public static class LeanTween {
	static List<LTDescr> tweens=new List<LTDescr>();

	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time){ return Add(rectTrans,false,rectTrans.anchoredPosition3D,to,time); }
	public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time){ return Add(rectTrans,true,rectTrans.localScale,to,time); }

	static LTDescr Add(RectTransform target, bool scales, Vector3 from, Vector3 to, float time){
		LTDescr tween=new LTDescr{ target=target, scales=scales, from=from, to=to, time=time };
		tweens.Add(tween);
		return tween;
	}

	internal static void Tick(){
		tweens.RemoveAll(t=>!GameObject.scene.Contains(t.target.gameObject));
		foreach(LTDescr t in tweens.ToArray()){
			t.elapsed+=Time.deltaTime;
			float done=t.time>0 ? Math.Min(t.elapsed/t.time,1) : 1;
			Vector3 value=t.from+(t.to-t.from)*done;
			if(t.scales) t.target.localScale=value; else t.target.anchoredPosition3D=value;
			if(done<1) continue;
			if(!t.pingPong){ tweens.Remove(t); continue; }
			t.elapsed=0;
			t.to=t.from;
			t.from=value;
		}
	}
}
