/*
 * Runs a controls-rebinding menu on top of the InControl player actions held by the persistent
 * GlobalStuffManager. Before the menu slides on, the setup method finds its buttons and labels by
 * child path and fills each label with the name of one binding slot. A change button records which
 * alt slot it targets, hides the buttons and starts listening. The next input arrives in
 * BindingFound, which cancels on Escape, rejects an input some action already has, or replaces the
 * slot mapped to that button. An accepted change is saved, the labels refresh two frames later and
 * EndChangeOfAControl restores the menu.
 */
using UnityEngine;
using System.Collections;
using InControl;
using System.Collections.Generic;

public class RebindControlsScript : MonoBehaviour {
	
	/// <summary>
	/// Parent of every button and label that DoThisStuffJustBeforeRebindControlsMenuSlidesOn looks
	/// up, so it must be set before that call.
	/// </summary>
	public GameObject rebindControlsMenu;
	
	/// <summary>
	/// The setup method does not look this one up by path, yet ShowOrHideButtons toggles it, so it
	/// has to be assigned from outside.
	/// </summary>
	public GameObject button_backToOptions;
	public GameObject button_resetToDefaults;
	
	public GameObject button_toggleMarks;
	public GameObject labelAboveToggleMarks;
	
	public GameObject button_togglePaintOrX;
	public GameObject labelAboveTogglePaintOrX;
	
	public GameObject button_changeSection1;
	public GameObject labelAboveChangeSection1;
	public GameObject button_changeSection2;
	public GameObject labelAboveChangeSection2;
	
	public GameObject button_moveFaster1;
	public GameObject labelAboveMoveFaster1;
	public GameObject button_moveFaster2;
	public GameObject labelAboveMoveFaster2;
	
	public GameObject button_move_up;
	public GameObject labelAboveMoveUp;
	public GameObject button_move_right;
	public GameObject labelAboveMoveRight;
	public GameObject button_move_down;
	public GameObject labelAboveMoveDown;
	public GameObject button_move_left;
	public GameObject labelAboveMoveLeft;
	
	public GameObject button_back1;
	public GameObject labelAboveBack1;
	public GameObject button_back2;
	public GameObject labelAboveBack2;
	
	public GameObject button_x1;
	public GameObject labelAboveX1;
	public GameObject button_x2;
	public GameObject labelAboveX2;
	
	public GameObject button_select1;
	public GameObject labelAboveSelect1;
	public GameObject button_select2;
	public GameObject labelAboveSelect2;
	
	/// <summary>
	/// The "press a new key or button" prompt, shown while an action listens and hidden again by
	/// EndChangeOfAControl.
	/// </summary>
	public GameObject pressNewKeyOrButtonStuff;
	public tk2dTextMesh alreadyInUseLabel;
	public tk2dTextMesh labelAbovePressedChangeButton;
	
	/// <summary>
	/// Hidden while listening, and shown again afterwards only when the global useGameController
	/// flag is true.
	/// </summary>
	public GameObject gameControllerArrow;
	
	private int whichAltButton = 1; // This lets us know which alt button we're changing because some controls have two bindings! So we'll know which one to remove, remove button 1 or 2 when changing it.

	private PlayerActionsZalvozo playerActionsZalvozo;
	/// <summary>
	/// The action whose listen AbortBindingFromTouchedScreen stops; it stays null until the first
	/// StartChangeOfAControl.
	/// </summary>
	private PlayerAction playerActionGettingRebound;
	private BindingSource bindingToDeleteAndReplace;
	/// <summary>
	/// Holds the same action as playerActionGettingRebound and is read only by PrintBindings.
	/// </summary>
	private PlayerAction playerActionBeingChanged;
	
	
	/// <summary>
	/// Unity Methods ////////////////////////////////
	/// </summary>
	void Awake(){
		playerActionsZalvozo = ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.playerActionsZalvozo;
		
		// With no action set, nothing is subscribed and OnEnable and OnDisable skip too, but the
		// other methods use the set without a null check.
		if(playerActionsZalvozo == null){
			return;
		}
		
		// BindingFound is the callback InControl calls with each input captured while an action is
		// listening.
		playerActionsZalvozo.ListenOptions.OnBindingFound += BindingFound;
	}
	
	/// <summary>
	/// Awake has already added the handler before the first OnEnable, so removing it before adding
	/// it again leaves one subscription instead of two.
	/// </summary>
	void OnEnable() {
		if (playerActionsZalvozo != null) {
			playerActionsZalvozo.ListenOptions.OnBindingFound -= BindingFound;
			playerActionsZalvozo.ListenOptions.OnBindingFound += BindingFound;
		}
	}
	
	/// <summary>
	/// Pairs with OnEnable, so a disabled menu gets no binding callbacks.
	/// </summary>
	void OnDisable() {
		if (playerActionsZalvozo != null) {
			playerActionsZalvozo.ListenOptions.OnBindingFound -= BindingFound;
		}
	}
	
	/// <summary>
	/// Non-Unity Methods ////////////////////////////////
	/// </summary>
	// This runs before the rebindControlsMenu SlideMenusOn because otherwise the rebindControlsMenu can be null.
	public void DoThisStuffJustBeforeRebindControlsMenuSlidesOn(){
		// Each path must exist under rebindControlsMenu; a missing child makes Find return null,
		// and .gameObject then throws and stops the rest of this setup.
		button_resetToDefaults = rebindControlsMenu.transform.Find("Button_Defaults").gameObject;
		
		button_toggleMarks = rebindControlsMenu.transform.Find("MarkupModeStuff/Button_ChangeAlt1").gameObject;
		labelAboveToggleMarks = rebindControlsMenu.transform.Find("MarkupModeStuff/Alt1ButtonOrKeyLabel").gameObject;
		
		button_togglePaintOrX = rebindControlsMenu.transform.Find("TogglePaintXStuff/Button_ChangeAlt1").gameObject;
		labelAboveTogglePaintOrX = rebindControlsMenu.transform.Find("TogglePaintXStuff/Alt1ButtonOrKeyLabel").gameObject;
		
		button_changeSection1 = rebindControlsMenu.transform.Find("ChangeSectionStuff/Button_ChangeAlt1").gameObject;
		labelAboveChangeSection1 = rebindControlsMenu.transform.Find("ChangeSectionStuff/Alt1ButtonOrKeyLabel").gameObject;
		button_changeSection2 = rebindControlsMenu.transform.Find("ChangeSectionStuff/Button_ChangeAlt2").gameObject;
		labelAboveChangeSection2 = rebindControlsMenu.transform.Find("ChangeSectionStuff/Alt2ButtonOrKeyLabel").gameObject;
		
		button_moveFaster1 = rebindControlsMenu.transform.Find("MoveFasterStuff/Button_ChangeAlt1").gameObject;
		labelAboveMoveFaster1 = rebindControlsMenu.transform.Find("MoveFasterStuff/Alt1ButtonOrKeyLabel").gameObject;
		button_moveFaster2 = rebindControlsMenu.transform.Find("MoveFasterStuff/Button_ChangeAlt2").gameObject;
		labelAboveMoveFaster2 = rebindControlsMenu.transform.Find("MoveFasterStuff/Alt2ButtonOrKeyLabel").gameObject;
		
		button_move_up = rebindControlsMenu.transform.Find("MoveStuff/Button_Up").gameObject;
		labelAboveMoveUp = rebindControlsMenu.transform.Find("MoveStuff/Alt1Label_up").gameObject;
		button_move_down = rebindControlsMenu.transform.Find("MoveStuff/Button_Down").gameObject;
		labelAboveMoveDown = rebindControlsMenu.transform.Find("MoveStuff/Alt1Label_down").gameObject;
		button_move_left = rebindControlsMenu.transform.Find("MoveStuff/Button_Left").gameObject;
		labelAboveMoveLeft = rebindControlsMenu.transform.Find("MoveStuff/Alt1Label_left").gameObject;
		button_move_right = rebindControlsMenu.transform.Find("MoveStuff/Button_Right").gameObject;
		labelAboveMoveRight = rebindControlsMenu.transform.Find("MoveStuff/Alt1Label_right").gameObject;
		
		button_back1 = rebindControlsMenu.transform.Find("BackStuff/Button_ChangeAlt1").gameObject;
		labelAboveBack1 = rebindControlsMenu.transform.Find("BackStuff/Alt1ButtonOrKeyLabel").gameObject;
		button_back2 = rebindControlsMenu.transform.Find("BackStuff/Button_ChangeAlt2").gameObject;
		labelAboveBack2 = rebindControlsMenu.transform.Find("BackStuff/Alt2ButtonOrKeyLabel").gameObject;
		
		button_x1 = rebindControlsMenu.transform.Find("XStuff/Button_ChangeAlt1").gameObject;
		labelAboveX1 = rebindControlsMenu.transform.Find("XStuff/Alt1ButtonOrKeyLabel").gameObject;
		button_x2 = rebindControlsMenu.transform.Find("XStuff/Button_ChangeAlt2").gameObject;
		labelAboveX2 = rebindControlsMenu.transform.Find("XStuff/Alt2ButtonOrKeyLabel").gameObject;
		
		button_select1 = rebindControlsMenu.transform.Find("PaintSelectStuff/Button_ChangeAlt1").gameObject;
		labelAboveSelect1 = rebindControlsMenu.transform.Find("PaintSelectStuff/Alt1ButtonOrKeyLabel").gameObject;
		button_select2 = rebindControlsMenu.transform.Find("PaintSelectStuff/Button_ChangeAlt2").gameObject;
		labelAboveSelect2 = rebindControlsMenu.transform.Find("PaintSelectStuff/Alt2ButtonOrKeyLabel").gameObject;
		
		pressNewKeyOrButtonStuff = rebindControlsMenu.transform.Find("PressNewKeyOrButtonStuff").gameObject;
		// This label is a child of the prompt, so it is hidden whenever the prompt is deactivated.
		alreadyInUseLabel = (tk2dTextMesh) pressNewKeyOrButtonStuff.transform.Find("AlreadyAssignedLabel").gameObject.GetComponent(typeof(tk2dTextMesh));
		
		// Start by refreshing the labels above their change buttons.
		RefreshTextOfLabelsAboveChangeButtons();
	}
	
	// This runs right AFTER the rebindControlsMenu SlideMenusOn. Not used right now but might need it later, so I'll just leave this here.
	public void DoThisStuffRightAfterRebindControlsMenuSlidesOn(){
		
	}
	
	// This runs right BEFORE the rebindControlsMenu SlideMenusOff. Not used right now but might need it later, so I'll just leave this here.
	public void DoThisStuffRightBeforeRebindControlsMenuSlidesOff(){
		
	}
	
	/// <summary>
	/// The third argument is the slot index in the action's Bindings list and must match the slot
	/// BindingFound replaces for the same button: directions show slot 3, MoveFaster and Back show
	/// slots 1 and 2, SelectOrPaint slots 2 and 3, ChangeSection and PlaceX slots 0 and 1, and the
	/// two toggles slot 0.
	/// </summary>
	public void RefreshTextOfLabelsAboveChangeButtons(){
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.ToggleMarksMode, labelAboveToggleMarks.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 0);
		
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.TogglePaintOrX, labelAboveTogglePaintOrX.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 0);
		
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.ChangeSection, labelAboveChangeSection1.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 0);
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.ChangeSection, labelAboveChangeSection2.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 1);
		
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.MoveFaster, labelAboveMoveFaster1.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 1);
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.MoveFaster, labelAboveMoveFaster2.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 2);
		
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.Left, labelAboveMoveLeft.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 3);
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.Right, labelAboveMoveRight.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 3);
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.Up, labelAboveMoveUp.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 3);
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.Down, labelAboveMoveDown.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 3);
		
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.Back, labelAboveBack1.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 1);
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.Back, labelAboveBack2.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 2);
		
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.PlaceX, labelAboveX1.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 0);
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.PlaceX, labelAboveX2.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 1);
		
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.SelectOrPaint, labelAboveSelect1.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 2);
		RefreshSingleLabelAboveChangeButton(playerActionsZalvozo.SelectOrPaint, labelAboveSelect2.GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh, 3);
	}
	
	/// <summary>
	/// The label reads "None" when the slot doesn't exist; for example, index 3 needs a Count of at
	/// least 4, so an action with three bindings shows "None".
	/// </summary>
	public void RefreshSingleLabelAboveChangeButton(PlayerAction thePlayerAction, tk2dTextMesh theLabel, int indexOfBinding){
		theLabel.text = "None";
		
	    if(thePlayerAction.Bindings.Count >= indexOfBinding + 1){
		   theLabel.text = thePlayerAction.Bindings[indexOfBinding].Name.ToString();
	    }
		
		ChangeSizeOfLabelAboveChangeButton(theLabel); // Must be BEFORE ForceBuild!
		
		// Rebuilds the mesh right away so the new text and scale show without waiting for tk2d's
		// own update.
		theLabel.ForceBuild();
	}
	
	/// <summary>
	/// Every label gets the same fixed scale on every refresh.
	/// </summary>
	public void ChangeSizeOfLabelAboveChangeButton(tk2dTextMesh theTextMesh){
		theTextMesh.scale = new Vector3(0.19f, 0.19f, 1);
	}
		
	/// <summary>
	/// Started after a reset or a rebind, because a refresh in the same frame can still show a
	/// binding that was just removed.
	/// </summary>
	IEnumerator Do_RefreshTextOfLabelsAboveChangeButtons_AfterSmallDelay(){
		// Wait one frame, then one more frame. Allows unassigned buttons to properly update their binding labels.
		yield return null;
		yield return null;
		
		RefreshTextOfLabelsAboveChangeButtons();
	}
	
	// Pressed Change Control buttons
	public void ChangeControlPressed_ToggleMarksMode(){
		// whichAltButton must be set before StartChangeOfAControl, because BindingFound reads it
		// later to pick the slot; the toggles and the four directions ignore it.
		whichAltButton = 1;
		StartChangeOfAControl(playerActionsZalvozo.ToggleMarksMode);
	}
	
	public void ChangeControlPressed_TogglePaintOrX(){
		whichAltButton = 1;
		StartChangeOfAControl(playerActionsZalvozo.TogglePaintOrX);
	}
	
	public void ChangeControlPressed_ChangeSectionAlt1(){
		whichAltButton = 1;
		StartChangeOfAControl(playerActionsZalvozo.ChangeSection);
	}
	public void ChangeControlPressed_ChangeSectionAlt2(){
		// Alt 2 targets the second of this action's two slots, index 1 for ChangeSection.
		whichAltButton = 2;
		StartChangeOfAControl(playerActionsZalvozo.ChangeSection);
	}
	
	public void ChangeControlPressed_MoveFasterAlt1(){
		whichAltButton = 1;
		StartChangeOfAControl(playerActionsZalvozo.MoveFaster);
	}
	public void ChangeControlPressed_MoveFasterAlt2(){
		whichAltButton = 2;
		StartChangeOfAControl(playerActionsZalvozo.MoveFaster);
	}
	
	public void ChangeControlPressed_Left(){
		whichAltButton = 1;
		StartChangeOfAControl(playerActionsZalvozo.Left);
	}
	public void ChangeControlPressed_Right(){
		whichAltButton = 1;
		StartChangeOfAControl(playerActionsZalvozo.Right);
	}
	public void ChangeControlPressed_Up(){
		whichAltButton = 1;
		StartChangeOfAControl(playerActionsZalvozo.Up);
	}
	public void ChangeControlPressed_Down(){
		whichAltButton = 1;
		StartChangeOfAControl(playerActionsZalvozo.Down);
	}
	
	public void ChangeControlPressed_BackAlt1(){
		whichAltButton = 1;
		StartChangeOfAControl(playerActionsZalvozo.Back);
	}
	public void ChangeControlPressed_BackAlt2(){
		whichAltButton = 2;
		StartChangeOfAControl(playerActionsZalvozo.Back);
	}
	
	public void ChangeControlPressed_XAlt1(){
		whichAltButton = 1;
		StartChangeOfAControl(playerActionsZalvozo.PlaceX);
	}
	public void ChangeControlPressed_XAlt2(){
		whichAltButton = 2;
		StartChangeOfAControl(playerActionsZalvozo.PlaceX);
	}
	
	public void ChangeControlPressed_SelectOrPaintAlt1(){
		whichAltButton = 1;
		StartChangeOfAControl(playerActionsZalvozo.SelectOrPaint);
	}
	public void ChangeControlPressed_SelectOrPaintAlt2(){
		whichAltButton = 2;
		StartChangeOfAControl(playerActionsZalvozo.SelectOrPaint);
	}
	
	
	// Start Reassign a key/button methods.
	public void StartChangeOfAControl(PlayerAction thePlayerAction){
		// A global flag for the wait for input; EndChangeOfAControl clears it on every way out of
		// the listen.
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.reassignControls_waitingForNewKeyOrButtonPress = true;
		
		pressNewKeyOrButtonStuff.SetActive(true);
		// Looked up by path on each call, so a child named "TextMesh2" must exist under the
		// prompt.
		tk2dTextMesh pressEscOrBackLabel = (tk2dTextMesh) pressNewKeyOrButtonStuff.transform.Find("TextMesh2").gameObject.GetComponent(typeof(tk2dTextMesh));
		pressEscOrBackLabel.text = "(touch screen or esc to quit)";
		
		// Stored so that a screen touch can later stop this same listen through
		// AbortBindingFromTouchedScreen.
		playerActionGettingRebound = thePlayerAction;
		
		playerActionBeingChanged = thePlayerAction;
		
		
		
		
		// The buttons are hidden before listening starts so that no other change button can be
		// pressed while an action listens.
		gameControllerArrow.SetActive(false);
		ShowOrHideButtons(false);
		
		// From here the next input goes to BindingFound. Escape, a duplicate or a new binding each
		// end in EndChangeOfAControl, and a duplicate reaches it only after a 2.5 s delay.
		thePlayerAction.ListenForBinding();
	}
	
	public void EndChangeOfAControl(){
		ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.reassignControls_waitingForNewKeyOrButtonPress = false;
		
		pressNewKeyOrButtonStuff.SetActive(false);
		
		// The arrow is not reshown when no game controller is in use, so it stays hidden after the
		// rebind.
		if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useGameController == true){
			gameControllerArrow.SetActive(true);
		}
		
		// Invoke finds ShowButtons by its name, so renaming that method would leave the buttons
		// hidden; they come back 0.1 s after the prompt closes.
		Invoke("ShowButtons", 0.1f);
	}
	
	public void ShowButtons(){
		ShowOrHideButtons(true);
	}
	
	/// <summary>
	/// Each button must carry a tk2dUIItem, or the cast yields null and setting enabled throws; the
	/// GameObject and its item are switched together.
	/// </summary>
	public void ShowOrHideButtons(bool doShow){
		// Show or hide main buttons. Back to Options, Reset and, most importantly, the change control buttons.
		button_backToOptions.gameObject.SetActive(doShow);
		((tk2dUIItem) button_backToOptions.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		
		// Reads the fields the setup method fills, so calling this before that method throws.
		button_resetToDefaults.gameObject.SetActive(doShow);
		((tk2dUIItem) button_resetToDefaults.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		
		button_toggleMarks.gameObject.SetActive(doShow);
		((tk2dUIItem) button_toggleMarks.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		
		button_togglePaintOrX.gameObject.SetActive(doShow);
		((tk2dUIItem) button_togglePaintOrX.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		
		button_changeSection1.gameObject.SetActive(doShow);
		((tk2dUIItem) button_changeSection1.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		button_changeSection2.gameObject.SetActive(doShow);
		((tk2dUIItem) button_changeSection2.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		
		button_moveFaster1.gameObject.SetActive(doShow);
		((tk2dUIItem) button_moveFaster1.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		button_moveFaster2.gameObject.SetActive(doShow);
		((tk2dUIItem) button_moveFaster2.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		
		button_move_up.gameObject.SetActive(doShow);
		((tk2dUIItem) button_move_up.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		button_move_right.gameObject.SetActive(doShow);
		((tk2dUIItem) button_move_right.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		button_move_down.gameObject.SetActive(doShow);
		((tk2dUIItem) button_move_down.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		button_move_left.gameObject.SetActive(doShow);
		((tk2dUIItem) button_move_left.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		
		button_back1.gameObject.SetActive(doShow);
		((tk2dUIItem) button_back1.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		button_back2.gameObject.SetActive(doShow);
		((tk2dUIItem) button_back2.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		
		button_x1.gameObject.SetActive(doShow);
		((tk2dUIItem) button_x1.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		button_x2.gameObject.SetActive(doShow);
		((tk2dUIItem) button_x2.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		
		button_select1.gameObject.SetActive(doShow);
		((tk2dUIItem) button_select1.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
		button_select2.gameObject.SetActive(doShow);
		((tk2dUIItem) button_select2.GetComponent(typeof(tk2dUIItem))).enabled = doShow;
	}
	
	public void ResetToDefaultsPressed(){
		// Puts every action back to its defaults, then saves before the delayed label refresh.
		playerActionsZalvozo.Reset();
		
		SaveBindingsToDisk();
		
		// Set a small delay.
		// Allow a few frames to pass because some unassigned controls need a moment to take effect,
		// otherwise the binding label says the binding still exists, which it doesn't,
		// but it doesn't get refreshed until it takes effect a little later in scene.
		StartCoroutine(Do_RefreshTextOfLabelsAboveChangeButtons_AfterSmallDelay());
	}
	
	public void SaveBindingsToDisk(){
		// Save turns the whole action set into one string, stored in plain PlayerPrefs under
		// "InControlBindings"; any new save overwrites it.
		string text_bindingsToSave = playerActionsZalvozo.Save();
		PlayerPrefs.SetString("InControlBindings", text_bindingsToSave);
	}
	
	public void PrintBindings() {
		// Throws if no change has been started yet, because playerActionBeingChanged is still
		// null.
		foreach (BindingSource b in playerActionBeingChanged.Bindings) {
			print("BINDINGS:" + b.Name + "  devicename:" + b.DeviceName);
		}
	}
	
	/// <summary>
	/// Returns false on every path; per the note at the end, false means the captured binding is
	/// not taken as found, so only the ReplaceBinding calls below change bindings.
	/// </summary>
	public bool BindingFound(PlayerAction thePlayerAction, BindingSource binding) {
		// Escape cancels the change without touching any binding.
		if (binding == new KeyBindingSource(Key.Escape)) {
			thePlayerAction.StopListeningForBinding();
			EndChangeOfAControl();
			return false;
		}
		
		// Key was pressed, so stop listening regardless.
		thePlayerAction.StopListeningForBinding();
		
		// If this CAN'T have duplicate bindings,
		// and CAN remove binding on set (for example, set a binding that already exists and it removes the other one):
		
		// If a binding already exists, stop. Then print a message on screen saying it's already bound, display that message for a second and then stop.
		if(playerActionsZalvozo.ListenOptions.AllowDuplicateBindingsPerSet == false &&
		   playerActionsZalvozo.ListenOptions.UnsetDuplicateBindingsOnSet == true &&
		   playerActionsZalvozo.HasBinding(binding)){
			// The prompt stays up and shows this message; listening has already stopped, and after
			// 2.5 s ReturnFromAlreadyInUseMessage hides it and ends the change.
			alreadyInUseLabel.gameObject.SetActive(true);
			
			// Print WHICH action is already assigned to that key or button.
			string whichActionAlreadyAssigned = null;
			// Scans every action, and if several hold this binding the last one found is named; if
			// none matches, the name stays null and is joined in as empty text.
			foreach(PlayerAction action in playerActionsZalvozo.Actions) {
				foreach(BindingSource bindingSource in action.Bindings) {
					if(bindingSource == binding) {
						whichActionAlreadyAssigned = action.Name;
					}
				}
			}
			
			// When the source has no name, generic text is shown instead.
			string nameOfKeybindingSource = binding.Name;
			if(nameOfKeybindingSource != null){
				alreadyInUseLabel.text = binding.Name + " is already assigned to\n" + whichActionAlreadyAssigned;
			}else{
				alreadyInUseLabel.text = "Key or button is already assigned to\n" + whichActionAlreadyAssigned;
			}
			
			// Invoke finds the method by its name, so the string must match
			// ReturnFromAlreadyInUseMessage.
			Invoke("ReturnFromAlreadyInUseMessage", 2.5f);
			
			// Don't end change of a control, since this guy doesn't have a bind yet!
			return false;
		}
		
		
		// Now go through the action name that's being reassigned and see which one we're reassigning.
		if(thePlayerAction == playerActionsZalvozo.ToggleMarksMode){
			// Each branch replaces one fixed slot chosen by the action and whichAltButton. When
			// that slot doesn't exist (MoveFaster alt 2 with only two bindings, say), nothing is
			// replaced, but the refresh, save and end below still run.
			if(thePlayerAction.Bindings.Count >= 1){
				thePlayerAction.ReplaceBinding(thePlayerAction.Bindings[0], binding);
			}
		}else if(thePlayerAction == playerActionsZalvozo.TogglePaintOrX){
			if(thePlayerAction.Bindings.Count >= 1){
				thePlayerAction.ReplaceBinding(thePlayerAction.Bindings[0], binding);
			}
		}else if(thePlayerAction == playerActionsZalvozo.ChangeSection || thePlayerAction == playerActionsZalvozo.PlaceX){
			// ChangeSection and PlaceX: alt 1 is slot 0 and alt 2 is slot 1.
			if(whichAltButton == 1){
				if(thePlayerAction.Bindings.Count >= 1){
					thePlayerAction.ReplaceBinding(thePlayerAction.Bindings[0], binding);
				}
			}else if(whichAltButton == 2){
				if(thePlayerAction.Bindings.Count >= 2){
					thePlayerAction.ReplaceBinding(thePlayerAction.Bindings[1], binding);
				}
			}
		}else if(thePlayerAction == playerActionsZalvozo.Left ||
			     thePlayerAction == playerActionsZalvozo.Right ||
			     thePlayerAction == playerActionsZalvozo.Up ||
			     thePlayerAction == playerActionsZalvozo.Down){
			// Each direction rebinds only slot 3, which needs at least four bindings.
			if(thePlayerAction.Bindings.Count >= 4){
				thePlayerAction.ReplaceBinding(thePlayerAction.Bindings[3], binding);
			}
		}else if(thePlayerAction == playerActionsZalvozo.Back || thePlayerAction == playerActionsZalvozo.MoveFaster){
			// Back and MoveFaster leave slot 0 alone: alt 1 is slot 1 and alt 2 is slot 2.
			if(whichAltButton == 1){
				if(thePlayerAction.Bindings.Count >= 2){
					thePlayerAction.ReplaceBinding(thePlayerAction.Bindings[1], binding);
				}
			}else if(whichAltButton == 2){
				if(thePlayerAction.Bindings.Count >= 3){
					thePlayerAction.ReplaceBinding(thePlayerAction.Bindings[2], binding);
				}
			}
		}else if(thePlayerAction == playerActionsZalvozo.SelectOrPaint){
			// SelectOrPaint leaves slots 0 and 1 alone: alt 1 is slot 2 and alt 2 is slot 3.
			if(whichAltButton == 1){
				if(thePlayerAction.Bindings.Count >= 3){
					thePlayerAction.ReplaceBinding(thePlayerAction.Bindings[2], binding);
				}
			}else if(whichAltButton == 2){
				if(thePlayerAction.Bindings.Count >= 4){
					thePlayerAction.ReplaceBinding(thePlayerAction.Bindings[3], binding);
				}
			}
		}
		
		
		
		// The coroutine's first yield lets the save and the end of the change below run before any
		// label is refreshed.
		StartCoroutine(Do_RefreshTextOfLabelsAboveChangeButtons_AfterSmallDelay());
		
		
		// Don't ask, this is about the simplest way to do it, haha. So we can save control scheme the easy way.
		SaveBindingsToDisk();
		
		
		
		// Restores the menu after a new binding, or after an unchanged one when the slot was
		// missing.
		EndChangeOfAControl();
		
		// NOTE: Returning true would mean the binding found was accepted and not overridden.
		// This is useful if you have more custom logic around what can be bound,
		// such as returning control to the menu using the same button it was bound to,
		// or handling exceptional cases you don't want to save.
		return false;
	}
	
	
	/// <summary>
	/// Cancels the current listen without binding anything; it needs a prior StartChangeOfAControl,
	/// or playerActionGettingRebound is null.
	/// </summary>
	public void AbortBindingFromTouchedScreen(){
		playerActionGettingRebound.StopListeningForBinding();
		EndChangeOfAControl();
	}
	
	public void ReturnFromAlreadyInUseMessage(){
		if((bool) alreadyInUseLabel){ // Just in case this is destroyed by some other unknown means before we have a chance to get to this method.
			alreadyInUseLabel.gameObject.SetActive(false);
		}
		
		// Ends the change even when the label has already been destroyed.
		EndChangeOfAControl();
	}
}
