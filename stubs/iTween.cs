// Replacement for the iTween library, which no registry serves: Hash and MoveTo, as src/ calls them.
// The tween lives on its target as a component and moves it on the easeInOutQuad curve.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, delay;
	double elapsed;
	bool islocal, moving;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hashtable = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hashtable[args[i]] = args[i + 1];
		return hashtable;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.to = (Vector3)args["position"];
		tween.time = Convert.ToSingle(args["time"]);
		tween.delay = Convert.ToSingle(args["delay"]);
		tween.islocal = Equals(args["islocal"], true);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!moving) { from = islocal ? transform.localPosition : transform.position; moving = true; }
		float t = (float)Math.Min((elapsed - delay) / time, 1);
		Vector3 at = t >= 1 ? to : from + (to - from) * (t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t);
		if (islocal) transform.localPosition = at; else transform.position = at;
		if (t >= 1) Destroy(this);
	}
}
