// The level select's states, shared by its manager, camera and picture frames.
public static class LevelSelectCommonStuff
{
	public enum LevelSelectStates
	{
		NORMALSCROLLING,
		ANIMATING,
		PLAQUECHOSENPAINTING_ONSCREEN,
		PLAQUECHOOSEDIFFICULTY_ONSCREEN,
		PLAQUESTICKYNOTESAVE_ONSCREEN,
		PLAQUEHELPINGHANDEXPLAINED_ONSCREEN
	}
}
