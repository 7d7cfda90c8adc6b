// Stand-in for iTween: MoveTo moves an object along the axes given over "time" seconds (1 by
// default) after "delay", in scaled time, then sends "oncomplete" (none if empty) to
// "oncompletetarget", by default the moved object. Keys match in any case; every move is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutBounce
	}

	Hashtable args;
	Vector3 from;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	float Axis(string key, float start, float now, float done)
	{
		if (!args.ContainsKey(key))
		{
			return now;
		}
		float end = Number(key, now);
		return done >= 1 ? end : start + (end - start) * done;
	}

	void Update()
	{
		float delay = Number("delay", 0);
		if (elapsed <= delay)
		{
			from = transform.position;
		}
		elapsed += Time.deltaTime;
		if (elapsed <= delay)
		{
			return;
		}
		float done = Math.Min(1, (elapsed - delay) / Number("time", 1));
		Vector3 now = transform.position;
		transform.position = new Vector3(Axis("x", from.x, now.x, done), Axis("y", from.y, now.y, done), Axis("z", from.z, now.z, done));
		if (done >= 1)
		{
			Destroy(this);
			string message = args["oncomplete"] as string;
			if (!string.IsNullOrEmpty(message))
			{
				(args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
			}
		}
	}
}
