/*
 * Serializable record pairing a painting name with three integer counters, one per difficulty.
 */
using System;
using CielaSpike;
using DarkTonic.MasterAudio;
using InControl;
using PixelCrushers;
using UnityEngine;

[Serializable]
public class BeatenPainting
{
	public string paintingName;

	public int beatenOnNormal;

	public int beatenOnPro;

	public int beatenOnMaster;
}
