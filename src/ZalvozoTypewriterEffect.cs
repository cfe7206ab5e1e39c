using UnityEngine;

/// <summary>
/// Typewriter effect for the tutorial's text label: reveals one character at a time, then shows
/// the tutorial's continue button.
/// </summary>

public class ZalvozoTypewriterEffect : MonoBehaviour
{
	public TutorialManager tutorialManager;

	public int charsPerSecond = 60;

	private tk2dTextMesh theTextMesh;
	private float mNextCharTime = 0f;
	private int stringIndex = 0;

	void Awake()
	{
		theTextMesh = gameObject.GetComponent<tk2dTextMesh>();

		Reset();
	}


	void OnDestroy(){
		tutorialManager = null;
		theTextMesh = null;
	}

	void Update()
	{
		if (stringIndex < theTextMesh.text.Length && mNextCharTime <= Time.realtimeSinceStartup)
		{
			charsPerSecond = Mathf.Max(1, charsPerSecond);
			float delay = 1f / charsPerSecond;

			// If this character marks the end of a sentence, delay for longer
			char c = theTextMesh.text[stringIndex];
			if (c == '.' || c == '\n' || c == '!' || c == '?') delay *= 4f;

			mNextCharTime = Time.realtimeSinceStartup + delay;

			int markerIndex = theTextMesh.text.IndexOf("^cFFF0");
			if(markerIndex > 0){
				theTextMesh.text = theTextMesh.text.Remove(markerIndex, 6);
				int index = markerIndex + 1;
				if(index < theTextMesh.text.Length){
					theTextMesh.text = theTextMesh.text.Substring(0, index) + "^cFFF0" + theTextMesh.text.Substring(index);
				}
				stringIndex = index;
			}

			if(stringIndex >= theTextMesh.text.Length){
				tutorialManager.UnhideContinueButton();
			}
		}
	}


	public void Reset()
	{
		mNextCharTime = 0f;
		stringIndex = 0;
	}

	// The tutorial changes texts of different lengths, so each new text starts the reveal again.
	public void SetTextOfTextMesh(string theText)
	{
		theTextMesh.text = "^c000F^cFFF0" + theText;
		Reset();
	}
}
