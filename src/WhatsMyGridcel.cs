/*
 * Component holding two Vector2 index values, both zero by default.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class WhatsMyGridcel : MonoBehaviour
{
	public Vector2 theIndex = default(Vector2);

	public Vector2 theIndex_AllSections = default(Vector2);
}
