using InControl;

// The game's actions. RebindControlsScript shows and replaces fixed binding slots, so the
// defaults are added in slot order: the slots it never shows hold fixed keys.
public class PlayerActionsZalvozo : PlayerActionSet {
	
	public PlayerAction Left;
	public PlayerAction Right;
	public PlayerAction Up;
	public PlayerAction Down;
	public PlayerAction SelectOrPaint;
	public PlayerAction PlaceX;
	public PlayerAction Back;
	public PlayerAction MoveFaster;
	public PlayerAction ChangeSection;
	public PlayerAction ToggleMarksMode;
	public PlayerAction TogglePaintOrX;
	public PlayerTwoAxisAction Move;
	
	public PlayerActionsZalvozo(){
		Left = CreatePlayerAction("Move Left");
		Right = CreatePlayerAction("Move Right");
		Up = CreatePlayerAction("Move Up");
		Down = CreatePlayerAction("Move Down");
		SelectOrPaint = CreatePlayerAction("Select / Paint");
		PlaceX = CreatePlayerAction("Place X");
		Back = CreatePlayerAction("Back");
		MoveFaster = CreatePlayerAction("Move Faster");
		ChangeSection = CreatePlayerAction("Change Section");
		ToggleMarksMode = CreatePlayerAction("Toggle Marks Mode");
		TogglePaintOrX = CreatePlayerAction("Toggle Paint or X");
		Move = CreateTwoAxisPlayerAction(Left, Right, Down, Up);
		
		// Otherwise the "already assigned" warning of RebindControlsScript never shows.
		ListenOptions.AllowDuplicateBindingsPerSet = false;
		ListenOptions.UnsetDuplicateBindingsOnSet = true;
	}
	
	public static PlayerActionsZalvozo CreateWithDefaultBindings(){
		PlayerActionsZalvozo actions = new PlayerActionsZalvozo();
		
		// Moves: slot 3 is the one shown.
		AddDefaults(actions.Left, Key.LeftArrow, Key.Pad4, Key.J, Key.A);
		AddDefaults(actions.Right, Key.RightArrow, Key.Pad6, Key.L, Key.D);
		AddDefaults(actions.Up, Key.UpArrow, Key.Pad8, Key.I, Key.W);
		AddDefaults(actions.Down, Key.DownArrow, Key.Pad2, Key.K, Key.S);
		
		// Slots 2 and 3 are shown.
		AddDefaults(actions.SelectOrPaint, Key.Return, Key.PadEnter, Key.Space, Key.Z);
		// Slots 0 and 1 are shown.
		AddDefaults(actions.PlaceX, Key.X, Key.C);
		// Slots 1 and 2 are shown; Escape stays fixed in slot 0 (it cancels a rebind).
		AddDefaults(actions.Back, Key.Escape, Key.Backspace, Key.B);
		AddDefaults(actions.MoveFaster, Key.RightShift, Key.LeftShift, Key.F);
		// Slots 0 and 1 are shown.
		AddDefaults(actions.ChangeSection, Key.Tab, Key.Q);
		// Slot 0 is shown.
		AddDefaults(actions.ToggleMarksMode, Key.M);
		AddDefaults(actions.TogglePaintOrX, Key.T);
		
		return actions;
	}
	
	static void AddDefaults(PlayerAction action, params Key[] keys){
		foreach(Key key in keys){
			action.AddDefaultBinding(key);
		}
	}
}
