// Stand-in for the iTween tween plug-in, written from this project's calls; not the plug-in's code.
// MoveTo eases the object's y to the value over "time" seconds of game time (0: at once); a new
// MoveTo on the same object replaces the one still running.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInBack, easeOutBack }

	public enum LoopType { none }

	float from, to, duration, elapsed;
	EaseType ease;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? Host.Add<iTween>(target);
		tween.from = target.transform.position.y;
		tween.to = (float)args["y"];
		tween.duration = (float)args["time"];
		tween.ease = (EaseType)args["easeType"];
		tween.elapsed = 0;
		tween.enabled = tween.duration > 0;
		if (!tween.enabled) tween.Place(1);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min(1, elapsed / duration);
		Place(t);
		if (t >= 1) enabled = false;
	}

	// Back easing overshoots by the usual 1.70158: easeInBack pulls back first, easeOutBack passes the end.
	void Place(float t)
	{
		const float s = 1.70158f;
		float u = ease == EaseType.easeInBack ? t : 1 - t;
		float k = u * u * ((s + 1) * u - s);
		Vector3 p = transform.position;
		p.y = from + (to - from) * (ease == EaseType.easeInBack ? k : 1 - k);
		transform.position = p;
	}
}
