// Replacement for iTween, outside tweening code that no registry serves: MoveTo alone. It moves the
// object frame by frame in the engine stand-in's simulated time and ends exactly on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutElastic }

	Vector3 from, to;
	float time;
	double start = Host.time;
	bool local;
	EaseType ease;
	string oncomplete;
	GameObject oncompletetarget;

	/// <summary>Pairs of key and value; keys are read in any case.</summary>
	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i].ToString ().ToLowerInvariant ()] = args[i + 1];
		}
		return hash;
	}

	/// <summary>Keys: position or x, y, z; time (s); islocal; easetype (EaseType or its name); oncomplete, oncompletetarget.</summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween> ();
		tween.local = args["islocal"] is true;
		tween.from = tween.local ? target.transform.localPosition : target.transform.position;
		var to = args["position"] is Vector3 p ? p : tween.from;
		to.x = args["x"] == null ? to.x : Convert.ToSingle (args["x"]);
		to.y = args["y"] == null ? to.y : Convert.ToSingle (args["y"]);
		to.z = args["z"] == null ? to.z : Convert.ToSingle (args["z"]);
		tween.to = to;
		tween.time = args["time"] == null ? 1 : Convert.ToSingle (args["time"]);
		tween.ease = args["easetype"] is EaseType e ? e : Enum.Parse<EaseType> (args["easetype"]?.ToString () ?? "linear", true);
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	void Update ()
	{
		float k = (float)Math.Min (1, (Host.time - start) / time + 1e-6);
		var at = k >= 1 ? to : from + (to - from) * (ease == EaseType.linear ? k : Elastic (k));
		if (local)
		{
			transform.localPosition = at;
		}
		else
		{
			transform.position = at;
		}
		if (k >= 1)
		{
			Destroy (this);
			if (oncomplete != null)
			{
				oncompletetarget.SendMessage (oncomplete);
			}
		}
	}

	/// <summary>Springs past both ends, then settles: an exponentially damped sine, mirrored at the half.</summary>
	static float Elastic (float k)
	{
		const double period = 0.45;
		double u = 2 * k - 1, wave = Math.Sin ((u - period / 4) * 2 * Math.PI / period);
		return (float)(u < 0 ? -0.5 * Math.Pow (2, 10 * u) * wave : 0.5 * Math.Pow (2, -10 * u) * wave + 1);
	}
}
