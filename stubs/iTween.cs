// Stand-in for the iTween animation library (see README): a small working replacement written from
// its callers. Each tween runs over its "time" through the frame loop on the axes it names.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInBounce
	}

	bool punch;
	bool move;
	Vector3 from;
	Vector3 to;
	bool[] axes;
	float time;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	// Goes out by the amount and comes back.
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, true, false); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, false, false); }

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false, true); }

	static void Launch(GameObject target, Hashtable args, bool punch, bool move)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.punch = punch;
		tween.move = move;
		tween.from = move ? target.transform.position : target.transform.localScale;
		tween.axes = new[] { args.ContainsKey("x"), args.ContainsKey("y"), args.ContainsKey("z") };
		tween.to = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));
		tween.time = args.ContainsKey("time") ? Number(args, "time") : 1;
	}

	static float Number(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }

	void Update()
	{
		elapsed += Time.deltaTime;
		float progress = Math.Min(elapsed / time, 1);
		Vector3 value = punch ? from + to * (float)Math.Sin(Math.PI * progress) : from + (to - from) * progress;
		Vector3 current = move ? transform.position : transform.localScale;
		current = new Vector3(axes[0] ? value.x : current.x, axes[1] ? value.y : current.y, axes[2] ? value.z : current.z);
		if (move) {
			transform.position = current;
		} else {
			transform.localScale = current;
		}
		if (progress >= 1) {
			Destroy(this);
		}
	}
}
