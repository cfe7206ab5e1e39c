/*
 * Unity component holding one public Vector3 field and no behavior of its own.
 */
using UnityEngine;
using DG.Tweening;

public class NumberclueBack_ExtraStuff : MonoBehaviour
{

    /// <summary>
    /// Public, so Unity serializes it and other scripts can read or set it.
    /// </summary>
    public Vector3 originalPos;

}
