// What the scene files held: the objects each scene starts with, built on load by the stand-in
// engine. Only what the code finds by name or cannot run without is set here; every other
// wired field gets a blank placeholder from the engine.
using System;
using UnityEngine;

public static class SceneBuilders
{
	public static void Register()
	{
		Add("FirstLoadedScene", FirstLoadedScene);
		Add("ChangePlayer_tk2d", ChangePlayer);
	}

	static void Add(string name, Action build)
	{
		Engine.RegisterScene(name, (int)Enum.Parse(typeof(Scenes), name), build);
	}

	static T Make<T>(string name, Transform parent = null) where T : Component
	{
		GameObject obj = new GameObject(name);
		if (parent != null) obj.transform.parent = parent;
		return obj.AddComponent<T>();
	}

	static GameObject Label(GameObject obj, string text)
	{
		obj.AddComponent<tk2dTextMesh>().text = text;
		return obj;
	}

	static tk2dCamera Camera2d()
	{
		tk2dCamera cam = Make<tk2dCamera>("tk2dCamera");
		cam.gameObject.tag = "MainCamera";
		cam.gameObject.AddComponent<Camera>().orthographic = true;
		return cam;
	}

	static void FirstLoadedScene()
	{
		Make<FirstThingsFirst_General>("FirstThingsFirst");
		Make<FirstLoadedSceneManager>("FirstLoadedSceneManager");
	}

	static void ChangePlayer()
	{
		tk2dCamera cam = Camera2d();
		ChangePlayersManager m = Make<ChangePlayersManager>("ChangePlayersManager");
		m.theTk2dCamera = cam;
		m.choosePlayerTextmesh = Label(new GameObject("ChoosePlayerLabel"), "Choose a player");
		m.pleaseEnterNameTextmesh = Label(new GameObject("PleaseEnterNameLabel"), "Please enter your name");
		m.nameAlreadyInUseLabel = Label(new GameObject("NameAlreadyInUseLabel"), "Name already in use");
		m.nameAlreadyInUseLabel.SetActive(false);
		m.enterNameInputField = Make<tk2dUITextInput>("EnterNameInputField");
	}
}
