/*
 * Reveals the tk2d text mesh's text one character at a time and unhides the level select continue
 * button once all of it is shown. The text is prefixed with two ^c color tags, and each tick
 * removes the second tag and reinserts it one character further on, so the text before it takes
 * the first color. Update drives this in real time, and Reset restarts it from the beginning.
 */
using UnityEngine;

public class ZalvozoTypewriterEffect_LevelSelect : MonoBehaviour
{
    public LevelSelectManager levelSelectManager;

    public int charsPerSecond = 60;

    private tk2dTextMesh theTextMesh;
    private float mNextCharTime;
    private int stringIndex;

    // -------------------------------------------------------------------------

    void Awake()
    {
        theTextMesh = gameObject.GetComponent<tk2dTextMesh>();
        // Setting text does not reset progress, so any later caller of SetTextOfTextMesh should
        // call Reset too.
        SetTextOfTextMesh("Let's start by re-painting \"Sunflower.\"");
        Reset();
    }

    // -------------------------------------------------------------------------

    void OnDestroy()
    {
        levelSelectManager = null;
        theTextMesh = null;
    }

    // -------------------------------------------------------------------------

    void Update()
    {
        // Progress stops once stringIndex reaches the text length, so the continue button is
        // unhidden a single time.
        if (stringIndex < theTextMesh.text.Length)
        {
            // Real time keeps the reveal running when Time.timeScale is zero; Reset's zero makes
            // the first step immediate.
            if ((mNextCharTime <= Time.realtimeSinceStartup))
            {
                // Clamping to at least 1 avoids a division by zero; at 60 the delay is about
                // 0.0167 s, and after one of these punctuation characters it is four times that,
                // about 0.067 s.
                charsPerSecond = Mathf.Max(1, charsPerSecond);

                float delay = 1f / charsPerSecond;

                char ch = theTextMesh.text[stringIndex];

                if (ch == '.' || ch == '\n' || ch == '!' || ch == '?')
                {
                    delay *= 4f;
                }

                mNextCharTime = Time.realtimeSinceStartup + delay;

                int openingColorIndex = theTextMesh.text.IndexOf("^cFFF0");

                if (openingColorIndex > 0)
                {
                    // remove "^cFFF0" from the text
                    theTextMesh.text = theTextMesh.text.Remove(openingColorIndex, 6);

                    // insert "^cFFF0" after next character
                    int insertOpeningColorIndex = openingColorIndex + 1;
                    // When the tag sat just before the last character, it is not reinserted, which
                    // reveals that character and pushes stringIndex to the length.
                    if (insertOpeningColorIndex < theTextMesh.text.Length)
                    {
                        theTextMesh.text = string.Format(theTextMesh.text.Substring(0, insertOpeningColorIndex) + "^cFFF0" + theTextMesh.text.Substring((insertOpeningColorIndex)));
                    }

                    stringIndex = insertOpeningColorIndex;
                }

                if (stringIndex >= theTextMesh.text.Length)
                {
                    levelSelectManager.UnhideContinueButton();
                }
            }
        }
    }

    // -------------------------------------------------------------------------

    public void Reset()
    {
        mNextCharTime = 0f;
        stringIndex = 0;
    }

    // -------------------------------------------------------------------------

    public void SetTextOfTextMesh(string theText)
    {
        theTextMesh.text = "^c000F^cFFF0" + theText;
    }
}
