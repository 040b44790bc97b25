// A small working replacement for the iTween library: MoveBy and RotateBy, as tweens that the engine's frames run.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	Vector3 amount;
	bool rotate;
	float elapsed, done;

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveBy(GameObject target, Hashtable args) => Add(target, args, false);

	public static void RotateBy(GameObject target, Hashtable args) => Add(target, args, true);

	static void Add(GameObject target, Hashtable args, bool rotate) {
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.rotate = rotate;
		tween.amount = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0)) * (rotate ? 360 : 1);
	}

	static float Number(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	static float Ease(string easeType, float t) {
		float a = t * 2, b = a - 2, s = 1.70158f * 1.525f;
		if (easeType == "easeInOutBack") return a < 1 ? a * a * ((s + 1) * a - s) / 2 : (b * b * ((s + 1) * b + s) + 2) / 2;
		// Any ease type but easeInOutBack, a missing one included, gets this in-out circular
		// curve, whereas iTween has many curves and defaults to easeOutExpo.
		return a < 1 ? (1 - (float)Math.Sqrt(1 - a * a)) / 2 : ((float)Math.Sqrt(1 - b * b) + 1) / 2;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float t = Math.Max(0, (elapsed - Number(args, "delay", 0)) / Number(args, "time", 1));
		if ((string)args["loopType"] == "pingPong") {
			t %= 2;
			if (t > 1) t = 2 - t;
		} else t = Math.Min(t, 1);
		float eased = Ease((string)args["easeType"], t), step = eased - done;
		done = eased;
		if (rotate) transform.eulerAngles += amount * step;
		else transform.position += amount * step;
	}
}
