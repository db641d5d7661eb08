// Stand-in for the iTween animation plugin: Hash builds the argument table; MoveUpdate, called each frame, moves an
// object toward the "x"/"y"/"z" it is given (local when "islocal") by deltaTime/"time" of the way left, easing in
// as iTween's update functions do; Stop has nothing running to stop, MoveUpdate leaving no tween behind.
using System.Collections;
using UnityEngine;

public static class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void Stop(GameObject target)
	{
	}

	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		bool isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		Transform transform = target.transform;
		Vector3 from = isLocal ? transform.localPosition : transform.position;
		Vector3 to = from;
		if (args.ContainsKey("x")) to.x = (float)args["x"];
		if (args.ContainsKey("y")) to.y = (float)args["y"];
		if (args.ContainsKey("z")) to.z = (float)args["z"];

		float time = args.ContainsKey("time") ? (float)args["time"] : 1f;
		Vector3 position = Vector3.Lerp(from, to, time > 0f ? Mathf.Clamp01(Time.deltaTime / time) : 1f);
		if (isLocal)
			transform.localPosition = position;
		else
			transform.position = position;
	}
}
