// Plain stand-in for the 2D Toolkit text mesh: keeps the text and colour; nothing is drawn, so Commit has no mesh to build.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public void Commit() { }
}
