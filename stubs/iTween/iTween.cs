// Stand-in for the iTween tweening plug-in: MoveTo, ScaleTo and ValueTo run over the given time in game
// frames, linearly; ValueTo sends its "onupdate" method each frame with the value. Written from the game's calls.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind, onUpdate;
	GameObject updateTarget;
	Vector3 from, to;
	bool flat;
	float duration, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Begin(target, "move", target.transform.position, position, time);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Begin(target, "scale", target.transform.localScale, scale, time);
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		object from = args["from"], to = args["to"];
		iTween tween = Begin(target, "value", Vector(from), Vector(to), System.Convert.ToSingle(args["time"]));
		tween.flat = from is float;
		tween.onUpdate = (string)args["onupdate"];
		tween.updateTarget = args["onupdatetarget"] as GameObject ?? target;
	}

	static Vector3 Vector(object v)
	{
		if (v is Vector2 v2) return v2;
		if (v is Vector3 v3) return v3;
		return new Vector3(System.Convert.ToSingle(v), 0, 0);
	}

	static iTween Begin(GameObject target, string kind, Vector3 from, Vector3 to, float time)
	{
		// A new tween of the same kind replaces the one running, as the plug-in does.
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.kind == kind) Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind; tween.from = from; tween.to = to; tween.duration = time;
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
		Vector3 value = Vector3.Lerp(from, to, t);
		if (kind == "move") transform.position = value;
		else if (kind == "scale") transform.localScale = value;
		else if (onUpdate != null)
		{
			if (flat) updateTarget.SendMessage(onUpdate, value.x);
			else updateTarget.SendMessage(onUpdate, (Vector2)value);
		}
		if (t >= 1f) Destroy(this);
	}
}
