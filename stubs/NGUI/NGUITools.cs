// Plain stand-in for the NGUI UI library: the helper functions that the scripts call.
using UnityEngine;

public static class NGUITools
{
	// Activating an object whose children are all off turns them on too, so a panel switched off
	// with SetActiveRecursively(false) comes back whole.
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		go.SetActive(state);
		if (!state) return;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; ++i) if (t.GetChild(i).gameObject.activeSelf) return;
		for (int i = 0; i < t.childCount; ++i) SetActive(t.GetChild(i).gameObject, true);
	}

	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static T FindInParents<T>(GameObject go) where T : Component { return go != null ? go.GetComponentInParent<T>() : null; }

	public static void DestroyImmediate(Object obj) { Object.DestroyImmediate(obj); }
}

public static class NGUIMath
{
	// World bounds of the widgets under t, each a rectangle of its relativeSize placed by its pivot and transform.
	public static Bounds CalculateAbsoluteWidgetBounds(Transform t)
	{
		UIWidget[] widgets = t.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0) return new Bounds(t.position, Vector3.zero);
		Bounds b = new Bounds(widgets[0].transform.position, Vector3.zero);
		foreach (UIWidget w in widgets)
		{
			Vector2 s = w.relativeSize;
			int px = (int)w.pivot % 3, py = (int)w.pivot / 3;
			float x0 = -s.x * px * 0.5f, y1 = s.y * py * 0.5f;
			b.Encapsulate(w.transform.TransformPoint(new Vector3(x0, y1, 0f)));
			b.Encapsulate(w.transform.TransformPoint(new Vector3(x0 + s.x, y1 - s.y, 0f)));
		}
		return b;
	}
}
