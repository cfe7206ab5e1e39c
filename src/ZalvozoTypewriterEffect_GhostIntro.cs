using UnityEngine;

/// <summary>
/// Attach this script to a label that you want to have a typewriter effect.
/// </summary>

public class ZalvozoTypewriterEffect_GhostIntro : MonoBehaviour
{
	public GhostIntro_pt4_Manager ghostIntro_pt4_Manager; 
	
	/// <summary>
	/// How many characters are revealed per second.
	/// </summary>

	public int charsPerSecond = 60;

	private tk2dTextMesh theTextMesh;
	/// <summary>
	/// realtimeSinceStartup keeps the reveal speed independent of Time.timeScale.
	/// </summary>
	private float mNextCharTime = 0f;
	private int stringIndex = 0;
	
	void Awake()
	{
		theTextMesh = gameObject.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh;
		
		Reset();
	}
	
	
	void OnDestroy(){
		ghostIntro_pt4_Manager = null;
		theTextMesh = null;
	}
	
	void Update()
	{
		// Nothing happens until the manager sets doTypewriter, and the manager must be assigned.
		if(ghostIntro_pt4_Manager.doTypewriter){
			// If the current position in the string is less than the length,
			// and the delay is over, reveal the next character.
			if (stringIndex < theTextMesh.text.Length && mNextCharTime <= Time.realtimeSinceStartup)
			{	
				// Recalculate the delay
				charsPerSecond = Mathf.Max(1, charsPerSecond);
				float delay = 1f / charsPerSecond;
	
				// If this character marks the end of a sentence, delay for longer
				char c = theTextMesh.text[stringIndex];
				// With 60 chars per second, the delay is 1/60 ≈ 0.017 s, and 0.067 s after these
				// characters.
				if (c == '.' || c == '\n' || c == '!' || c == '?') delay *= 4f;
	
				// Set the delay until the next character should be shown
				mNextCharTime = Time.realtimeSinceStartup + delay;
				
				
				// Each tick removes the 6-character tag and puts it back one character later, so
				// the text before it grows by one. At index 0 the marker never moves.
				// SetTextOfTextMesh places it at index 6.
				int markerIndex = theTextMesh.text.IndexOf("^cFFF0");
				if(markerIndex > 0){
					theTextMesh.text = theTextMesh.text.Remove(markerIndex, 6);
					int index = markerIndex + 1;
					// The tag is not put back at the end, so stringIndex then equals Length and
					// the continue button is unhidden.
					if(index < theTextMesh.text.Length){
						// The joined text is used as a format string, so the text must not contain
						// braces, or string.Format throws FormatException.
						theTextMesh.text = string.Format(theTextMesh.text.Substring(0, index) + "^cFFF0" + theTextMesh.text.Substring(index));
					}
					stringIndex = index;
				}

				if(stringIndex >= theTextMesh.text.Length){
					ghostIntro_pt4_Manager.UnhideContinueButton();
				}
				
			}
		}
	}
	
	
	public void Reset()
	{
		mNextCharTime = 0f;
		stringIndex = 0;
	}
	
	public void SetTextOfTextMesh(string theText)
	{
		// Both tags are prepended, so the marker starts just after the first tag.
		theTextMesh.text = "^c000F^cFFF0" + theText;
	}
}
