// Stand-in for the iTween animation library: no animation runs here, so a tween's object is left
// where the tween would end.
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		easeOutCubic
	}

	/// <summary>
	/// A table of the name and value pairs given in turn.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>
	/// Tweens from the given place back to the current position, so the object ends where it is.
	/// </summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
	}
}
