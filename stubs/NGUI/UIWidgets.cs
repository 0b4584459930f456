// Plain stand-in for the NGUI UI library: the widgets (labels, sprites, textures) keep their values; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
	// Size in the widget's local units; the transform's scale gives the size on screen, as in NGUI 2.x.
	public virtual Vector2 relativeSize { get { return new Vector2(1f, 1f); } }
	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
	public override Vector2 relativeSize { get { return new Vector2(string.IsNullOrEmpty(text) ? 0f : text.Length * 0.5f, 1f); } }
}

public class UISprite : UIWidget { public string spriteName; }

public class UISlicedSprite : UISprite { }

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Material material;
}
