// Small working replacement for the iTween library, written from the game's calls.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { pingPong }
	public enum EaseType { linear }

	Vector3 start, amount;
	float time, delay, elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable h = new();
		for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	// Up by "y" over "time" seconds and back, forever, after "delay" seconds.
	public static void MoveAdd(GameObject target, Hashtable args) {
		iTween t = target.AddComponent<iTween>();
		t.start = target.transform.position;
		t.amount = new Vector3(0, Convert.ToSingle(args["y"]), 0);
		t.time = Convert.ToSingle(args["time"]);
		t.delay = Convert.ToSingle(args["delay"]);
	}

	public virtual void Update() {
		elapsed += Time.deltaTime;
		float f = Math.Max(elapsed - delay, 0) / time % 2;
		transform.position = start + amount * (f > 1 ? 2 - f : f);
	}

	// From the first node (0) to the last (1), straight between nodes.
	public static Vector3 PointOnPath(Transform[] path, float percent) {
		float f = Math.Clamp(percent, 0, 1) * (path.Length - 1);
		int i = Math.Min((int)f, path.Length - 2);
		return path[i].position + (path[i + 1].position - path[i].position) * (f - i);
	}

	public static void PutOnPath(GameObject target, Transform[] path, float percent) => target.transform.position = PointOnPath(path, percent);
}
