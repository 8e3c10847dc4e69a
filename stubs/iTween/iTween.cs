// Stand-in for the iTween animation plugin: only MoveBy, RotateBy and Hash as the samples
// (src/MoveSample.cs, src/RotateSample.cs) call them. No animation: the x/y/z amounts are applied
// to the transform at once (RotateBy amounts are whole turns, times 360 degrees) and the call is logged.
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Vector3 amount = Amount(args);
		target.transform.Translate(amount);
		Debug.Log("iTween.MoveBy " + target.name + " by " + amount);
	}

	public static void RotateBy(GameObject target, Hashtable args)
	{
		Vector3 amount = Amount(args) * 360f;
		target.transform.Rotate(amount);
		Debug.Log("iTween.RotateBy " + target.name + " by " + amount);
	}

	static Vector3 Amount(Hashtable args)
	{
		return new Vector3(Axis(args, "x"), Axis(args, "y"), Axis(args, "z"));
	}

	static float Axis(Hashtable args, string name)
	{
		return args.Contains(name) ? System.Convert.ToSingle(args[name], System.Globalization.CultureInfo.InvariantCulture) : 0f;
	}
}
