// Stand-in for 2D Toolkit's tk2dTextMesh: keeps the text and how it would be shown; nothing is drawn.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public Color color2 = Color.white;
	public Vector3 scale = Vector3.one;
	public int maxChars = 16;
	public TextAnchor anchor = TextAnchor.LowerLeft;
	public int wordWrapWidth;
	public float Spacing;
	public int SortingOrder;

	// The game's own addition: where the label stood before it was animated.
	public Vector3 originalPos;

	public void Commit() { }
	public void ForceBuild() { }
}
