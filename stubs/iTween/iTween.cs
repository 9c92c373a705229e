// Stand-in for the iTween plug-in: a working replacement of the tween calls the game makes,
// written from those calls. Each tween is an iTween component on its target; it waits "delay",
// then moves the value to its end over "time" (linear whatever the ease), and loops or
// ping-pongs where "looptype" says so.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce, easeOutElastic, easeOutExpo, easeOutBack, easeInOutSine, easeInOutBack, easeOutQuint }
	public enum LoopType { none, loop, pingPong }

	Hashtable args;
	string kind, mode;
	float[] from, to;
	float elapsed;
	bool running;

	/// <summary>Keys are case-insensitive.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }
	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, args, "scale", "by"); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "position", "to"); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, "position", "add"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotation", "to"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", "to"); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, "color", "to"); }

	/// <summary>Sets the given alpha at once, then goes back to the colour the object had.</summary>
	public static void FadeFrom(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, "color", "from");
		tween.Begin();
		tween.Apply(tween.from);
	}

	static iTween Launch(GameObject target, Hashtable args, string kind, string mode)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
		tween.mode = mode;
		return tween;
	}

	float Arg(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }
	GameObject Target(string key) { return args.ContainsKey(key) ? (GameObject)args[key] : gameObject; }
	bool Local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	void Update()
	{
		elapsed += Time.deltaTime;
		if (!running)
		{
			if (elapsed + 0.0001f < Arg("delay", 0))
				return;
			running = true;
			elapsed -= Arg("delay", 0);
			if (from == null)
				Begin();
		}
		float time = Arg("time", 1);
		float p = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		float[] now = new float[from.Length];
		for (int i = 0; i < now.Length; i++)
			now[i] = from[i] + (to[i] - from[i]) * p;
		Apply(now);
		if (p < 1)
			return;
		LoopType loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		if (loop == LoopType.pingPong)
		{
			float[] swap = from;
			from = to;
			to = swap;
		}
		elapsed = 0;
		if (loop != LoopType.none)
			return;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
			Target("oncompletetarget").SendMessage((string)args["oncomplete"]);
	}

	void Begin()
	{
		from = Read();
		to = (float[])from.Clone();
		if (kind == "value")
		{
			from[0] = Arg("from", 0);
			to[0] = Arg("to", 0);
		}
		else if (kind == "color")
		{
			if (args.ContainsKey("color"))
			{
				Color c = (Color)args["color"];
				to = new[] { c.r, c.g, c.b, c.a };
			}
			to[3] = Arg("a", to[3]);
			if (mode == "from")
			{
				float[] swap = from;
				from = to;
				to = swap;
			}
		}
		else
		{
			// A "scale" vector is read here for every kind of tween. A "position" or "rotation"
			// vector, which iTween accepts for MoveTo and RotateTo, is ignored, so only the x, y
			// and z keys set those targets.
			if (args.ContainsKey("scale"))
			{
				Vector3 v = (Vector3)args["scale"];
				to = new[] { v.x, v.y, v.z };
			}
			string[] axes = { "x", "y", "z" };
			for (int i = 0; i < 3; i++)
				if (args.ContainsKey(axes[i]))
				{
					float v = Arg(axes[i], 0);
					to[i] = mode == "by" ? from[i] * v : mode == "add" ? from[i] + v : v;
				}
		}
	}

	float[] Read()
	{
		Vector3 v = Vector3.zero;
		switch (kind)
		{
			case "scale": v = transform.localScale; break;
			case "position": v = Local ? transform.localPosition : transform.position; break;
			case "rotation": v = Local ? transform.localRotation.eulerAngles : transform.rotation.eulerAngles; break;
			case "color":
				Color c = GetComponent<Image>() ? GetComponent<Image>().color : Color.white;
				return new[] { c.r, c.g, c.b, c.a };
		}
		return new[] { v.x, v.y, v.z };
	}

	void Apply(float[] v)
	{
		Vector3 vector = new Vector3(v[0], v[1], v[2]);
		Quaternion rotation = Quaternion.Euler(v[0], v[1], v[2]);
		switch (kind)
		{
			case "scale": transform.localScale = vector; break;
			case "position":
				if (Local)
					transform.localPosition = vector;
				else
					transform.position = vector;
				break;
			case "rotation":
				if (Local)
					transform.localRotation = rotation;
				else
					transform.rotation = rotation;
				break;
			// Colour tweens here act only on an Image and do nothing without one. iTween also
			// colours renderers, lights and text.
			case "color":
				if (GetComponent<Image>())
					GetComponent<Image>().color = new Color(v[0], v[1], v[2], v[3]);
				break;
			case "value": Target("onupdatetarget").SendMessage((string)args["onupdate"], v[0]); break;
		}
	}
}
