// Plain stand-in for the NGUI UI library: clipped panels, grids and dragged scroll views, moved as NGUI moves them.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
	public bool widgetsAreStatic;
	public void Refresh() { }
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	void Start() { Reposition(); }

	// Lays the active children out in cells, in child order.
	public void Reposition()
	{
		int i = 0;
		for (int c = 0; c < transform.childCount; ++c)
		{
			Transform t = transform.GetChild(c);
			if (!t.gameObject.activeSelf) continue;
			int a = maxPerLine > 0 ? i % maxPerLine : i, b = maxPerLine > 0 ? i / maxPerLine : 0;
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * a, -cellHeight * b, z) : new Vector3(cellWidth * b, -cellHeight * a, z);
			++i;
		}
	}
}

// Dragging moves the panel's transform and shifts its clip range the other way, so the content scrolls.
public class UIDraggablePanel : MonoBehaviour
{
	Vector3 mStart;
	void Awake() { mStart = transform.localPosition; }

	internal static void MovePanel(Transform t, Vector3 pos)
	{
		UIPanel p = t.GetComponent<UIPanel>();
		Vector3 d = pos - t.localPosition;
		t.localPosition = pos;
		if (p == null) return;
		Vector4 c = p.clipRange;
		c.x -= d.x; c.y -= d.y;
		p.clipRange = c;
	}

	public void ResetPosition() { MovePanel(transform, mStart); }

	// Keeps the scroll offset between the top of the content and its end; returns whether the panel moved.
	public bool RestrictWithinBounds(bool instant)
	{
		UIPanel p = GetComponent<UIPanel>();
		Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(transform);
		float room = p != null && transform.lossyScale.y != 0f ? b.size.y / transform.lossyScale.y - p.clipRange.w : 0f;
		float y = Mathf.Clamp(transform.localPosition.y - mStart.y, 0f, Mathf.Max(0f, room)) + mStart.y;
		if (y == transform.localPosition.y) return false;
		MovePanel(transform, new Vector3(transform.localPosition.x, y, transform.localPosition.z));
		return true;
	}
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	void Update()
	{
		Vector3 pos = Vector3.Lerp(transform.localPosition, target, Mathf.Clamp01(strength * Time.deltaTime));
		if ((pos - target).magnitude < 0.01f) { pos = target; enabled = false; }
		UIDraggablePanel.MovePanel(transform, pos);
	}
}
