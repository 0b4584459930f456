// Plain stand-in for the iTween animation library: MoveTo moves an object to a position over time.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 mFrom, mTo;
	float mTime, mElapsed;
	bool mLocal;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Hashtable args = new Hashtable();
		args["position"] = position;
		args["time"] = time;
		MoveTo(target, args);
	}

	// Keys read: "position", "time" (seconds, default 1), "islocal".
	public static void MoveTo(GameObject target, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>()) Destroy(old);
		iTween tw = target.AddComponent<iTween>();
		tw.mLocal = args.Contains("islocal") && (bool)args["islocal"];
		tw.mFrom = tw.mLocal ? target.transform.localPosition : target.transform.position;
		tw.mTo = (Vector3)args["position"];
		tw.mTime = args.Contains("time") ? System.Convert.ToSingle(args["time"]) : 1f;
	}

	void Update()
	{
		mElapsed += Time.deltaTime;
		float f = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
		Vector3 pos = Vector3.Lerp(mFrom, mTo, f);
		if (mLocal) transform.localPosition = pos; else transform.position = pos;
		if (f >= 1f) Destroy(this);
	}
}
