// The example host: it does the engine's part. It makes the objects of the game's two levels as
// their scenes would hold them, runs as a phone with a 1280x720 screen, and reads one command a line
// from standard input (see the README) until its end or until the game quits.
using System;
using System.Globalization;
using System.Text;
using CraftGame;
using EVRIVIK;
using UnityEngine;
using UnityEngine.UI;

public static class Play
{
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// Registers the levels in build order and loads the first, the main menu.
	/// </summary>
	public static void Start()
	{
		Engine.Reset();
		Application.isMobilePlatform = true;
		Screen.width = 1280;
		Screen.height = 720;
		Screen.dpi = 320;
		Engine.AddLevel("MainMenu", MainMenu);
		Engine.AddLevel("CraftGame", CraftGame);
		Application.LoadLevel(0);
		Engine.Frame();
		Engine.Frame();
	}

	public static void Run(string pLine)
	{
		string[] words = pLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "frames":
				for (int i = int.Parse(words[1]); i > 0; i--)
					Engine.Frame();
				return;
			case "click":
				Engine.Frame(() => GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null));
				return;
			case "tap":
				Engine.Tap(Number(words[1]), Number(words[2]));
				break;
			case "touch":
				Touch touch = new Touch { position = new Vector2(Number(words[1]), Number(words[2])), phase = Enum.Parse<TouchPhase>(words[3]) };
				if (words.Length > 5)
					touch.deltaPosition = new Vector2(Number(words[4]), Number(words[5]));
				Input.touches.Add(touch);
				break;
			case "look":
				Transform player = GameObject.Find("Player").transform;
				player.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
				player.rotation = Quaternion.Euler(0, Number(words[5]), 0);
				Camera.main.transform.localRotation = Quaternion.Euler(Number(words[4]), 0, 0);
				break;
			case "show":
				Console.Write(Show());
				return;
			default:
				Console.WriteLine("unknown command: " + pLine);
				return;
		}
		Engine.Frame();
		Input.touches.Clear();
	}

	/// <summary>
	/// What the screen would show, as text: the level, each active object with its position (its
	/// mesh's counts, its switched-off behaviours), and the IMGUI labels.
	/// </summary>
	public static string Show()
	{
		StringBuilder text = new StringBuilder("level " + Application.loadedLevel + "\n");
		foreach (Transform transform in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
		{
			text.Append(transform.gameObject.name + " " + transform.position);
			MeshFilter filter = transform.GetComponent<MeshFilter>();
			if (filter != null && filter.mesh != null)
				text.Append(" mesh " + filter.mesh.vertices.Length + " vertices " + filter.mesh.triangles.Length / 3 + " triangles");
			foreach (Behaviour behaviour in transform.gameObject.GetComponents<Behaviour>())
				if (!behaviour.enabled)
					text.Append(" off:" + behaviour.GetType().Name);
			text.Append("\n");
		}
		foreach (string label in GUI.labels)
			text.Append(label + "\n");
		return text.ToString();
	}

	static float Number(string pText)
	{
		return float.Parse(pText, CultureInfo.InvariantCulture);
	}

	static GameObject Make(string pName, GameObject pParent = null, bool pActive = true)
	{
		GameObject gameObject = new GameObject(pName);
		if (pParent != null)
			gameObject.transform.parent = pParent.transform;
		gameObject.SetActive(pActive);
		return gameObject;
	}

	static GameObject[] SaveSlots(GameObject pLoadMenu)
	{
		GameObject[] slots = new GameObject[4];
		for (int i = 0; i < slots.Length; i++)
			slots[i] = Make("save" + (i + 1), pLoadMenu);
		return slots;
	}

	static LoadingScreen MakeLoadingScreen()
	{
		LoadingScreen screen = Make("LoadingScreen").AddComponent<LoadingScreen>();
		screen.background = Make("background", screen.gameObject);
		screen.text = Make("text", screen.gameObject);
		screen.bar = Make("bar", screen.gameObject);
		screen.progressBar = screen.bar.AddComponent<Image>();
		return screen;
	}

	/// <summary>
	/// Level 0: the main menu with its panels, the loading screen, the ads, the ad service and a camera.
	/// </summary>
	public static void MainMenu()
	{
		MainMenuScript menu = Make("MainMenu").AddComponent<MainMenuScript>();
		menu.mainMenu = Make("mainMenu");
		menu.loadMenu = Make("loadMenu", null, false);
		menu.saveSlots = SaveSlots(menu.loadMenu);
		menu.newWorldMenu = Make("newWorldMenu", null, false);
		menu.newWorldCanvas = Make("newWorldCanvas", menu.newWorldMenu);
		NewWorldMenu maps = menu.newWorldCanvas.AddComponent<NewWorldMenu>();
		maps.btnTexture = new Texture2D(400, 100);
		maps.mainMenuManager = menu.gameObject;
		menu.loadingScreen = MakeLoadingScreen();

		GameObject ads = Make("Ads");
		ads.AddComponent<AdController>();
		ads.AddComponent<InterstitialAd>();
		ads.AddComponent<PeriodicalInterstitial>();
		Make("Banner").AddComponent<AdSpace>();
		Make("Chartboost").AddComponent<ChartboostSDK.Chartboost>();
		Make("Main Camera").AddComponent<Camera>();
	}

	/// <summary>
	/// Level 1: the world and its settings, the player with its controls and camera, the walls
	/// around the world, the in-game menus and the loading screen.
	/// </summary>
	public static void CraftGame()
	{
		GameObject manager = Make("GameManager");
		GameManager gm = manager.AddComponent<GameManager>();
		gm.worldWidth = 48;
		gm.worldHeight = 32;
		gm.worldDepth = 48;
		gm.chunkWidth = 16;
		gm.chunkHeight = 16;
		gm.chunkDepth = 16;
		gm.viewSize = 1;
		gm.grassProbability = 0.1f;
		manager.AddComponent<CBlockManager>();
		manager.AddComponent<WorldScript>();
		manager.AddComponent<GameScript>();

		gm.player = Make("Player");
		PlayerIO playerIO = gm.player.AddComponent<PlayerIO>();
		playerIO.blockAdd = Make("BlockAdd").transform;
		playerIO.blockRemove = Make("BlockRemove").transform;
		playerIO.showLine = Make("ShowLine").transform;
		gm.player.AddComponent<CharacterMotor>();
		FPSTouchController touch = gm.player.AddComponent<FPSTouchController>();
		touch.joyStickMove = Make("Joystick");
		touch.stickMove = Make("Stick");
		touch.joyStickMove.transform.position = new Vector3(150, 150, 0);
		touch.rotateSpeed = 5;
		gm.player.AddComponent<FPSInputController>();
		gm.player.AddComponent<MouseLook>();
		gm.camera = Make("Main Camera", gm.player);
		gm.camera.AddComponent<Camera>();
		gm.camera.AddComponent<MouseLook>();

		CollisionBoxScript walls = Make("Walls").AddComponent<CollisionBoxScript>();
		walls.front = Make("front", walls.gameObject);
		walls.back = Make("back", walls.gameObject);
		walls.left = Make("left", walls.gameObject);
		walls.right = Make("right", walls.gameObject);

		MenuManagerScript menus = Make("MenuManager").AddComponent<MenuManagerScript>();
		gm.menuManager = menus;
		menus.ui = Make("ui");
		menus.pouseMenu = Make("pouseMenu");
		menus.saveMenu = Make("saveMenu");
		menus.saveGameInfoTxt = Make("saveGameInfoTxt", menus.saveMenu);
		menus.loadMenu = Make("loadMenu");
		menus.saveSlots = SaveSlots(menus.loadMenu);
		menus.blockTypeMenu = Make("blockTypeMenu");
		menus.loadingScreen = MakeLoadingScreen();
	}
}
