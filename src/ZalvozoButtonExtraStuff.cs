using UnityEngine;

// Placed on a menu button: the grid offsets to the buttons the controller arrow moves to.
public class ZalvozoButtonExtraStuff : MonoBehaviour
{
	public Vector2 linkToButton_up;
	public Vector2 linkToButton_down;
	public Vector2 linkToButton_left;
	public Vector2 linkToButton_right;
}
