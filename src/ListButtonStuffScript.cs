/*
 * Data holder pairing a list entry's unsubscribe button with an author Steam ID.
 */
using UnityEngine;

public class ListButtonStuffScript : MonoBehaviour
{
    public GameObject myUnsubscribeButton;
    public ulong authorSteamIDVal;
}
