/*
 * Persistent singleton that changes scenes either by fading a full-screen colored quad in and out
 * around the load, or by capturing the screen to a texture and loading the next scene with a
 * mask-animation flag set. The fade path runs from LoadScene_FadeToColorAni through StartFade to
 * the Fade coroutine, which draws a quad with DrawQuad at the end of each frame; m_Fading blocks
 * overlapping fades. The three mask entry points differ only in the comingFromScene value they
 * record. Each stores the timing and camera aspect, starts the screen capture coroutine, then
 * loads the scene and sets startMaskAniAfterSceneLoads.
 */
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using PixelCrushers;
using UnityEngine;

public class ZalvozoSceneTransition : ZalvozoSingleton_PersistBetweenScenes<ZalvozoSceneTransition>
{
	public enum COMINGFROMSCENE
	{
		NONE,
		HALLS,
		GAMEPLAY,
		GHOSTINTRO
	}

	public Texture2D screenCaptureTex2D;

	private string m_SceneName = string.Empty;

	private bool m_Fading;

	public bool startMaskAniAfterSceneLoads;

	public bool doingMaskAniTransition;

	public Material m_Material;

	public float maskAniTransitionTimeMax = 1f;

	public float prevSceneCameraAspect = 1.333f;

	public float myTransitionTime = 1f;

	public COMINGFROMSCENE comingFromScene;

	protected ZalvozoSceneTransition()
	{
	}

	private void Awake()
	{
		// The material is built from inline shader source: alpha blending, no depth writes, no
		// culling, and vertex color binding, so the quad's alpha controls how much of the screen
		// it covers.
		m_Material = new Material(string.Empty + "Shader \"Plane/No zTest\" { SubShader { Pass { " + string.Empty + "Blend SrcAlpha OneMinusSrcAlpha ZWrite Off Cull Off Fog { Mode Off } BindChannels {" + string.Empty + " Bind \"Color\",color } } } }");
	}

	/// <summary>
	/// Ignored while a fade is already running, so a second request cannot replace the pending
	/// scene name partway through a fade.
	/// </summary>
	public void LoadScene_FadeToColorAni(string aLevelName, float aFadeOutTime, float aFadeInTime, Color aColor)
	{
		if (Fading)
		{
			return;
		}
		m_SceneName = aLevelName;
		StartFade(aFadeOutTime, aFadeInTime, aColor);
	}

	public void LoadScene_DoScreenCaptureMaskAni(string aLevelName, float transitionTime, float camAspect)
	{
		doingMaskAniTransition = true;
		comingFromScene = COMINGFROMSCENE.HALLS;
		m_SceneName = aLevelName;
		StartCoroutine(CaptureScreenToTexture());
		myTransitionTime = transitionTime;
		maskAniTransitionTimeMax = transitionTime;
		prevSceneCameraAspect = camAspect;
		LoadSceneAndStartMaskAni();
	}

	public void LoadScene_DoTransitionFromGameplayToLevelSelect(string aLevelName, float transitionTime, float camAspect)
	{
		doingMaskAniTransition = true;
		comingFromScene = COMINGFROMSCENE.GAMEPLAY;
		m_SceneName = aLevelName;
		StartCoroutine(CaptureScreenToTexture());
		myTransitionTime = transitionTime;
		maskAniTransitionTimeMax = transitionTime;
		prevSceneCameraAspect = camAspect;
		LoadSceneAndStartMaskAni();
	}

	public void LoadScene_DoTransitionFromGhostIntroToHalls(string aLevelName, float transitionTime, float camAspect)
	{
		doingMaskAniTransition = true;
		comingFromScene = COMINGFROMSCENE.GHOSTINTRO;
		m_SceneName = aLevelName;
		StartCoroutine(CaptureScreenToTexture());
		myTransitionTime = transitionTime;
		maskAniTransitionTimeMax = transitionTime;
		prevSceneCameraAspect = camAspect;
		LoadSceneAndStartMaskAni();
	}

	public bool Fading
	{
		get
		{
			return m_Fading;
		}
	}

	private void StartFade(float aFadeOutTime, float aFadeInTime, Color aColor)
	{
		m_Fading = true;
		StartCoroutine(Fade(aFadeOutTime, aFadeInTime, aColor));
	}

	/// <summary>
	/// t rises from 0 to 1 at the rate deltaTime/aFadeOutTime, the scene loads at full cover, then
	/// t falls back to 0 at the fade-in rate. For example, aFadeOutTime = 0.5 at 60 fps takes about
	/// 30 frames. A zero time makes the step infinite, and Clamp01 turns it into a single-frame
	/// jump.
	/// </summary>
	private IEnumerator Fade(float aFadeOutTime, float aFadeInTime, Color aColor)
	{
		float t = 0f;
		while (t < 1f)
		{
			yield return new WaitForEndOfFrame();
			t = Mathf.Clamp01(t + Time.deltaTime / aFadeOutTime);
			DrawQuad(aColor, t);
		}
		// With an empty scene name no load happens, but the quad still fades back in.
		if (m_SceneName != string.Empty)
		{
			Application.LoadLevel(m_SceneName);
		}
		while (t > 0f)
		{
			yield return new WaitForEndOfFrame();
			t = Mathf.Clamp01(t - Time.deltaTime / aFadeInTime);
			DrawQuad(aColor, t);
		}
		m_Fading = false;
	}

	/// <summary>
	/// Alpha is set on the copy passed in. The quad spans 0 to 1 in an orthographic projection,
	/// which covers the whole screen, and it is drawn after WaitForEndOfFrame so it sits on top of
	/// the rendered frame.
	/// </summary>
	private void DrawQuad(Color aColor, float aAlpha)
	{
		aColor.a = aAlpha;
		m_Material.SetPass(0);
		GL.PushMatrix();
		GL.LoadOrtho();
		GL.Begin(GL.QUADS);
		GL.Color(aColor);
		GL.Vertex3(0f, 0f, -1f);
		GL.Vertex3(0f, 1f, -1f);
		GL.Vertex3(1f, 1f, -1f);
		GL.Vertex3(1f, 0f, -1f);
		GL.End();
		GL.PopMatrix();
	}

	/// <summary>
	/// Waits until the end of the frame so that ReadPixels copies a fully rendered frame. The
	/// result is a screen-sized RGB24 texture with no mipmaps.
	/// </summary>
	private IEnumerator CaptureScreenToTexture()
	{
		yield return new WaitForEndOfFrame();
		screenCaptureTex2D = new Texture2D(UnityEngine.Screen.width, UnityEngine.Screen.height, TextureFormat.RGB24, false);
		screenCaptureTex2D.name = "ScreenCaptureForZalvozoTransition";
		screenCaptureTex2D.ReadPixels(new Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height), 0, 0);
		screenCaptureTex2D.Apply();
	}

	/// <summary>
	/// The flag is set even when the scene name is empty and no load happens.
	/// </summary>
	private void LoadSceneAndStartMaskAni()
	{
		if (m_SceneName != string.Empty)
		{
			Application.LoadLevel(m_SceneName);
		}
		startMaskAniAfterSceneLoads = true;
	}

	public void DoNothing()
	{
	}
}
