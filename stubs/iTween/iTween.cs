// A small working replacement for the iTween library, with only the calls that the scripts make:
// moves in world or local space and fades of the material's alpha, each linear over its time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	bool isLocal;
	float moveTime = -1f, moved;
	float alphaFrom, alphaTo, fadeTime = -1f, faded;

	/// <summary>A Hashtable from name and value pairs.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves to a world position.</summary>
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	/// <summary>Reads "position", "time" and "isLocal"; replaces a move still running on the target.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = On(target);
		tween.isLocal = args.ContainsKey("isLocal") && (bool)args["isLocal"];
		tween.from = tween.isLocal ? target.transform.localPosition : target.transform.position;
		tween.to = (Vector3)args["position"];
		tween.moveTime = Convert.ToSingle(args["time"]);
		tween.moved = 0f;
	}

	/// <summary>Fades the alpha of the renderer's material.</summary>
	public static void FadeTo(GameObject target, float alpha, float time)
	{
		iTween tween = On(target);
		tween.alphaFrom = target.renderer.material.color.a;
		tween.alphaTo = alpha;
		tween.fadeTime = time;
		tween.faded = 0f;
	}

	static iTween On(GameObject target)
	{
		iTween tween = target.GetComponent<iTween>();
		return tween ? tween : target.AddComponent<iTween>();
	}

	static float Progress(ref float elapsed, ref float time)
	{
		elapsed += Time.deltaTime;
		float done = time > 0f ? Math.Min(1f, elapsed / time) : 1f;
		if (done >= 1f)
			time = -1f;
		return done;
	}

	void Update()
	{
		if (moveTime >= 0f) {
			Vector3 position = from + (to - from) * Progress(ref moved, ref moveTime);
			if (isLocal)
				transform.localPosition = position;
			else
				transform.position = position;
		}
		if (fadeTime >= 0f) {
			Color color = renderer.material.color;
			color.a = alphaFrom + (alphaTo - alphaFrom) * Progress(ref faded, ref fadeTime);
			renderer.material.color = color;
		}
	}
}
