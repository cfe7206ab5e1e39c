// Build indices of the scenes, named exactly as the scenes are loaded by name.
public enum Scenes
{
	FirstLoadedScene = 0,
	MainMenu_tk2d = 1,
	Halls_tk2d = 2,
	LevelSelect_tk2d = 3,
	Gameplay_tk2d = 4,
	Achievements_tk2d = 5,
	ChangePlayer_tk2d = 6,
	GhostIntroMovie_pt1_tk2d = 7,
	GhostIntroMovie_pt2_tk2d = 8,
	GhostIntroMovie_pt3_tk2d = 9,
	GhostIntroMovie_pt4_tk2d = 10,
	UpgradeScene = 11,
	EmptyScene = 12,
	LaunchOptions = 13
}
