// Stand-in for the iTween tweening library (not its code): written from the calls the scripts make.
// Each tween is a component on the moved object, advanced by the frame loop in scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInBack, easeOutBack }
	public enum LoopType { none }

	const float overshoot = 1.70158f;
	Hashtable args;
	bool scale, begun;
	float elapsed;
	Vector3 from;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	/// <summary>Moves the world position on the axes named ("x", "y").</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, false); }

	/// <summary>Scales the local scale on the axes named.</summary>
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, args, true); }

	static void Add(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
	}

	float Number(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	static float Ease(EaseType type, float t)
	{
		if (type == EaseType.easeInBack) return t * t * ((overshoot + 1) * t - overshoot);
		t -= 1;
		return t * t * ((overshoot + 1) * t + overshoot) + 1;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (elapsed < delay) return;
		Vector3 value = scale ? transform.localScale : transform.position;
		// Each tween starts from the value it finds when its delay ends.
		if (!begun) { begun = true; from = value; }
		float t = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		float e = Ease(args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.easeOutBack, t);
		if (args.ContainsKey("x")) value.x = from.x + (Number("x", 0) - from.x) * e;
		if (args.ContainsKey("y")) value.y = from.y + (Number("y", 0) - from.y) * e;
		if (scale) transform.localScale = value; else transform.position = value;
		if (t < 1) return;
		gameObject.components.Remove(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"], null);
		}
	}
}
