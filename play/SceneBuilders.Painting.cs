// What painting a puzzle needs of the gameplay scene beyond its managers: the zoom button, the
// pinch-to-zoom tip, the helping hand, the easel that opens the section chooser with its labels
// (Choose a section, Section complete) and done marks, the row/column highlight that the options
// colour, the undo panel's labels.
using UnityEngine;

public static partial class SceneBuilders
{
	static void PaintingParts(GameplayManager gm)
	{
		gm.zoomButton = PressButton("Button_Zoom", gm, "ZoomButtonClicked");
		gm.zoomButtonSprite = gm.zoomButton.GetComponentInChildren<tk2dSprite>();

		IntroAniManager intro = Object.FindObjectOfType<IntroAniManager>();
		intro.messagePlaque_pinchToZoom = Label(Make<tk2dSprite>("MessagePlaque_PinchToZoom").gameObject, "Pinch to zoom");
		intro.messagePlaque_pinchToZoom_continueButton = Label(Child(intro.messagePlaque_pinchToZoom.transform, "Button_Continue", intro, "AnimateOffscreen_MessagePlaque_PinchToZoom_AndSavePlayerPrefs"), "Continue");
		intro.messagePlaque_pinchToZoom.SetActive(false);

		// The hand wiggles its finger, its first child, before the tutorial's hand corrects a cell.
		gm.helpingHand = Make<tk2dSprite>("HelpingHand").gameObject;
		Make<tk2dSprite>("Finger", gm.helpingHand.transform);
		gm.helpingHand.SetActive(false);

		MultisectionChooseSection chooser = gm.easel.GetComponent<MultisectionChooseSection>();
		Wire(gm.easel, chooser, "ClickedOnEasel");
		chooser.chooseSectionLabel = Hidden(Make<tk2dTextMesh>("ChooseSectionLabel")).gameObject;
		chooser.chooseSectionLabel.GetComponent<tk2dTextMesh>().text = "Choose a section";
		chooser.sectionCompleteLabel = Hidden(Make<tk2dTextMesh>("SectionCompleteLabel")).gameObject;
		chooser.sectionCompleteLabel.GetComponent<tk2dTextMesh>().text = "Section complete";
		chooser.checkmarkPrefab = Label(Engine.Prefab("Checkmark"), "done");
		chooser.checkmarkPrefab.AddComponent<tk2dSprite>();

		GridcelsManager cells = Object.FindObjectOfType<GridcelsManager>();
		OptionsMenuScript options = GameObject.Find("OptionsMenuScriptHolder").GetComponent<OptionsMenuScript>();
		options.rowHighlight = cells.rowColHighlight_rowSprite = Hidden(Make<tk2dSprite>("RowHighlight", cells.transform));
		options.colHighlight = cells.rowColHighlight_colSprite = Hidden(Make<tk2dSprite>("ColHighlight", cells.transform));
		options.numcluebackRow = cells.numberclueBackHighlightRowSprite = Hidden(Make<tk2dSprite>("RowClueHighlight", cells.transform));
		options.numcluebackCol = cells.numberclueBackHighlightColSprite = Hidden(Make<tk2dSprite>("ColClueHighlight", cells.transform));

		Transform undo = Object.FindObjectOfType<UndoManager>().buttonsHolder.transform;
		foreach (string b in new[] { "Undo", "Marks", "Back" }) Label(undo.Find("Button_" + b).gameObject, b);
	}

	static T Hidden<T>(T part) where T : Component
	{
		part.gameObject.SetActive(false);
		return part;
	}
}
