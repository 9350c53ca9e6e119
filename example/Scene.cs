// Builds the menu scene in code: every object that the scripts use, with the fields that the Unity
// scene and its prefabs would hold, for a Google Play build with ads. The root is returned inactive.
using System.Linq;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// A name's index is also its screen's index in MainMenuManager.Screens and the two-digit
	/// prefix of its menu button. Index 2, "Bank", gives the object "BankScreen" and the button
	/// "02Bank", and Build puts BankManager on Screens[2].
	/// </summary>
	public static readonly string[] ScreenNames = { "MainMenu", "Assignment", "Bank", "Credits", "EarnFreebies", "LeaderBorad", "MoreGames", "Profile", "Setting", "Store", "ChangePlayer", "Challenger" };

	public static GameObject Build()
	{
		GameObject root = new GameObject("Scene");
		// While the root is inactive, nothing under it is active in the hierarchy, and
		// Host.Refresh calls Awake and OnEnable only on active objects. No script therefore runs
		// until the caller activates the root, by which time every field below is set.
		root.SetActive(false);
		GameObject managers = Child("Managers", root);
		GameObject menu = Child("Menu", root);
		GameObject game = Child("Game", root);
		GameObject prefabs = Child("Prefabs", root);
		// Game stays hidden until GameManager.startGame activates it. Prefabs holds the templates
		// referenced by BankManager and AssignmentLevelManager; it stays inactive so their scripts
		// do not wake and PrintScreen, which lists only active objects, skips them.
		game.SetActive(false);
		prefabs.SetActive(false);

		UIGameManager ui = Add<UIGameManager>(managers);
		ui.IsAndroid = true;
		ui.isAdsBuilt = true;
		ui.WallText = Text("Wall", root, string.Empty);
		// Wall is the text mesh's own object, so ShowWall sets the text and shows that same
		// object. The same holds for PopUpObject.
		ui.Wall = ui.WallText.gameObject;
		ui.Wall.SetActive(false);
		ui.PopUpText = Text("PopUp", root, string.Empty);
		ui.PopUpObject = ui.PopUpText.gameObject;
		ui.PopUpObject.SetActive(false);
		Add<GoogleAnalytics>(managers);
		Add<DataManager>(managers);
		Add<MissionManager>(managers);
		Add<StoreStaticData>(managers);
		Add<BankStaticData>(managers);
		Add<GooglePlusPopUp>(managers);
		Add<PopUpManager>(managers);
		Add<DailyChallengeStaticData>(managers);
		Add<FBIntegrate>(managers);
		Add<TwitterGuiManager>(managers);
		Add<GoogleServiceManager>(managers);
		Add<OpenIABEventManager>(managers);
		Add<BankIntializer>(managers);
		Add<LocalNotification>(managers);
		Add<Apptentive>(managers);
		GameServicesManager services = Add<GameServicesManager>(managers);
		// Builds 58 IDs, "achievement_0" to "achievement_57".
		services.googleAcheivementIDs = Enumerable.Range(0, 58).Select(i => "achievement_" + i).ToArray();
		services.googleLeaderBoardID = "leaderboard_high_score";
		GameManager gameManager = Add<GameManager>(managers);
		gameManager.Menu = menu;
		gameManager.Game = game;
		gameManager.Store = Sprite("Store", menu, "store_characters").gameObject;
		gameManager.Store.SetActive(false);
		// IntroVideo sits under the inactive Game object, so SetIntroVideo(true) makes it visible
		// only after startGame has activated Game.
		Add<MyGUIManager>(managers).IntroVideo = Sprite("IntroVideo", game, "intro_video").gameObject;

		// While this camera is active, each Host.Run frame calls OnWillRenderObject on the live
		// behaviours.
		Camera camera = Add<Camera>(root, "MainCamera");
		camera.clearFlags = CameraClearFlags.SolidColor;
		camera.gameObject.AddComponent<CameraManager>();
		GameObject water = Child("Water", root);
		water.AddComponent<PlanarReflection>();
		water.AddComponent<WaterBase>();
		Add<WaterTile>(water);

		LoadingManager loading = Add<LoadingManager>(root, "Loading");
		loading.Title = Text("LoadingTitle", loading.gameObject, "Fun At Your FingerTips");
		loading.loadBar = Sprite("LoadBar", loading.gameObject, "loadbar").gameObject;
		// An X scale of zero starts the bar with no width.
		loading.loadBar.transform.localScale = new Vector3(0, 1, 1);
		FacebookPopUp facebook = Add<FacebookPopUp>(root);
		facebook.RemindingDays = 3;
		facebook.facebookPopup = Text("FacebookReminder", facebook.gameObject, "Connect with Facebook for 7000 coins").gameObject;
		facebook.facebookPopup.SetActive(false);

		MainMenuManager mainMenu = Add<MainMenuManager>(menu, "MainMenu");
		mainMenu.ScreenText = Text("ScreenTitle", menu, string.Empty);
		mainMenu.PlayerText = Text("PlayerTitle", menu, string.Empty);
		mainMenu.MenuSprite = Sprite("MenuSprite", menu, string.Empty);
		// Screens follow ScreenNames order and are children of the MainMenu object, for example
		// "MainMenuScreen" at index 0.
		mainMenu.Screens = ScreenNames.Select(n => Child(n + "Screen", mainMenu.gameObject)).ToArray();
		mainMenu.Screens[0].AddComponent<Animation>();
		GameObject buttons = Child("MenuButtons", menu);
		for (int i = 0; i < ScreenNames.Length; i++)
		{
			// The names run from "00MainMenu" to "11Challenger", and a tap line uses them to reach
			// a button.
			MainMenuBtnProperties button = Add<MainMenuBtnProperties>(buttons, i.ToString("00") + ScreenNames[i]);
			// Only the Assignment button, index 1, is marked as showing a notification. Every
			// button still gets the value "1" and a Badge text that carries a NotificationScript.
			button.IsNotification = i == 1;
			button.NotificationValue = "1";
			Text("Badge", button.gameObject, string.Empty).gameObject.AddComponent<NotificationScript>();
		}
		Updatemanager totals = Add<Updatemanager>(menu, "Totals");
		totals.CoinsText = Text("Coins", totals.gameObject, "0");
		totals.LifeSaversText = Text("LifeSavers", totals.gameObject, "0");
		Add<MenuCircle>(menu, "PlayButton").gameObject.AddComponent<tk2dSprite>().SetSprite("playbtn_normal");
		Add<BgAnimation>(menu).gameObject.AddComponent<Animation>();
		Add<FatherAnimation>(menu).gameObject.AddComponent<Animation>();
		Add<CharactersAnimationStay>(menu).gameObject.AddComponent<Animation>();
		CharactersAnimation characters = Add<CharactersAnimation>(menu);
		characters.gameObject.AddComponent<Animation>();
		characters.LayOut = Sprite("Layout", characters.gameObject, "characters").gameObject;

		AssignmentManager assignments = Add<AssignmentManager>(mainMenu.Screens[1], "Assignments");
		AssignmentLevelManager level = Add<AssignmentLevelManager>(assignments.gameObject, "Level");
		assignments.assignmentlevel = level;
		assignments.Level = level.gameObject;
		level.Btns = new AssignmentBtn[0];
		level.LevelText = Text("LevelText", mainMenu.Screens[1], string.Empty);
		level.Slider = Add<tk2dUIScrollbar>(mainMenu.Screens[1], "Slider");
		AssignmentBtn assignment = Add<AssignmentBtn>(prefabs);
		assignment.Title = Text("Title", assignment.gameObject, string.Empty);
		assignment.Description = Text("Description", assignment.gameObject, string.Empty);
		assignment.Tick = Sprite("Tick", assignment.gameObject, "pendingicon");
		// The assignment button template, with its title, description and a "pendingicon" tick,
		// lives under the inactive Prefabs object.
		level.AssignmentBtnPreFab = assignment.gameObject;

		BankManager bank = Add<BankManager>(mainMenu.Screens[2], "Bank");
		bank.BuyRestore = Row("BuyRestore", prefabs);
		bank.Buy = Row("Buy", prefabs);
		bank.BuyLifeSaver = Row("BuyLifeSaver", prefabs);

		Add<MoreGameManager>(mainMenu.Screens[6]);

		OnOffProperties sound = Add<OnOffProperties>(mainMenu.Screens[8], "SoundSwitch");
		sound.settingBtn = sound.gameObject.AddComponent<SettingBtnProperties>();
		sound.Btn2Instance = Add<Btn2Properties>(sound.gameObject, "Btn2");
		sound.On = Sprite("On", sound.gameObject, "switch_on").gameObject;
		sound.Off = Sprite("Off", sound.gameObject, "switch_off").gameObject;
		sound.Off.SetActive(false);
		sound.OnScript = sound.On.AddComponent<ButtonSlideScript>();
		sound.OffScript = sound.Off.AddComponent<ButtonSlideScript>();
		return root;
	}

	/// <summary>
	/// The part after "#" is a 1-based count over Host.Objects in order. "Badge#3" picks the third
	/// object named Badge, and plain "Badge" picks the first. A count of zero or one past the
	/// matches gives null, and a non-number makes int.Parse throw.
	/// </summary>
	public static GameObject Find(string name)
	{
		string[] parts = name.Split('#');
		return Host.Objects.Where(o => o.name == parts[0]).ElementAtOrDefault(parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0);
	}

	/// <summary>
	/// Builds one bank row template with its title, amount and buy button, and returns the row's
	/// object, since BankManager stores GameObjects.
	/// </summary>
	static GameObject Row(string name, GameObject parent)
	{
		BankbtnProperties row = Add<BankbtnProperties>(parent, name);
		row.Title = Text("Title", row.gameObject, string.Empty);
		row.Amount = Text("Amount", row.gameObject, string.Empty);
		row.BuyBtn = Sprite("BuyBtn", row.gameObject, "buy").gameObject;
		return row.gameObject;
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Each component gets its own new child object, named after the type unless a name is given.
	/// For example, Add&lt;GameManager&gt;(managers) makes a child "GameManager" under Managers.
	/// The new() constraint requires T to have a public parameterless constructor.
	/// </summary>
	static T Add<T>(GameObject parent, string name = null) where T : Component, new()
	{
		return Child(name ?? typeof(T).Name, parent).AddComponent<T>();
	}

	static tk2dTextMesh Text(string name, GameObject parent, string text)
	{
		tk2dTextMesh mesh = Add<tk2dTextMesh>(parent, name);
		mesh.text = text;
		return mesh;
	}

	static tk2dSprite Sprite(string name, GameObject parent, string sprite)
	{
		tk2dSprite image = Add<tk2dSprite>(parent, name);
		image.SetSprite(sprite);
		return image;
	}
}
