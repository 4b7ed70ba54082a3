/*
 * Builds each scene's objects in code when LoadLevel, through the sceneSetup hook that
 * engineHost.start points here, calls build with a scene name. build picks one method per scene,
 * and each makes its objects with add, which places and scales them, gives a renderer a new named
 * material and gives tappable objects a BoxCollider. Each method then adds the scripts and fills
 * their public fields. LoadLevel wakes nothing while this runs, so every field set here is in
 * place before any Awake.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Sets up each scene in code as the engine would load it: blank named placeholder materials,
/// textures and clips, colliders on what is tapped, and each script's inspector fields. The camera
/// shows 16 world units from bottom to top; the board's 40 squares run round -5 to 5.
/// </summary>
public static class sceneBuilder
{
	public static void build(string _scene)
	{
		// An unknown name builds nothing, which leaves only the objects kept over loads.
		switch (_scene)
		{
			case "Logo":
				logo();
				break;
			case "Menu":
				menu();
				break;
			case "Selection":
				selection();
				break;
			case "Options":
				options();
				break;
			case "About":
				about();
				break;
			case "Game":
				game();
				break;
		}
	}

	/// <summary>
	/// Each call makes a separate instance, so objects built from the same name never share one.
	/// </summary>
	private static Material material(string _name) => new Material(_name);
	private static AudioClip clip(string _name) => new AudioClip { name = _name };
	private static Texture2D texture(string _name) => new Texture2D { name = _name };
	/// <summary>
	/// Range(1, 4) counts 1 to 4, giving board_1 to board_4; backgrounds gives farBG_1 to farBG_9.
	/// </summary>
	private static Material[] boards() => Enumerable.Range(1, 4).Select(i => material("board_" + i)).ToArray();
	private static Material[] backgrounds() => Enumerable.Range(1, 9).Select(i => material("farBG_" + i)).ToArray();

	/// <summary>
	/// An object at (_x, _y, _z), scaled _scale in x and y, with a renderer when _material is given
	/// and a collider when it can be tapped.
	/// </summary>
	private static GameObject add(string _name, float _x, float _y, float _z = 0, float _scale = 1, string _material = null, bool _tappable = false)
	{
		var sceneObject = new GameObject(_name);
		sceneObject.transform.position = new Vector3(_x, _y, _z);
		// Only x and y take _scale; z stays 1.
		sceneObject.transform.localScale = new Vector3(_scale, _scale, 1);
		if (_material != null)
		{
			sceneObject.AddComponent<Renderer>().material = material(_material);
		}
		if (_tappable)
		{
			sceneObject.AddComponent<BoxCollider>();
		}
		return sceneObject;
	}

	/// <summary>
	/// The AudioSource goes on first, so the object already carries one when the script is added
	/// and later wakes.
	/// </summary>
	private static T withAudio<T>(GameObject _sceneObject) where T : Component, new()
	{
		_sceneObject.AddComponent<AudioSource>();
		return _sceneObject.AddComponent<T>();
	}

	private static Camera mainCamera()
	{
		var cameraObject = add("Main Camera", 0, 0, -10);
		cameraObject.tag = "MainCamera";
		var camera = cameraObject.AddComponent<Camera>();
		// The view is 2 × 8 = 16 units high, and engineHost.drag turns world units into pixels
		// with this size: on a screen 480 high, 2 units is 2 / 16 × 480 = 60 pixels, or 15 steps
		// of 4.
		camera.orthographicSize = 8;
		return camera;
	}

	/// <summary>
	/// The fade and countdown shown while a scene loads; this is not the full version.
	/// </summary>
	private static void loadingScreen()
	{
		// At scale 30 the fade covers the 16-unit view; the texts at z -4 stand in front of it.
		var loading = add("NowLoading", 0, 0, 3, 30, "loadingFade").AddComponent<nowLoading>();
		loading.useDelayedLoading = true;
		loading.buyText = add("BuyText", 0, 2, -4, 4, "buyText");
		loading.counter = add("Counter", 0, -1, -4, 2, "counter");
		loading.counter.AddComponent<TextMesh>();
	}

	private static void logo()
	{
		mainCamera();
		var fader = add("Logo", 0, 0, 0, 4, "logo_1").AddComponent<logoFader>();
		// The three arrays line up by index: logo_1 goes with scale (4, 4) and the first colour,
		// and the object starts with logo_1 to match.
		fader.logoMaterialArray = new[] { material("logo_1"), material("logo_2"), material("logo_3") };
		fader.scaleArray = new[] { new Vector2(4, 4), new Vector2(6, 3), new Vector2(5, 5) };
		fader.colorArray = new[] { new Vector3(255, 255, 255), new Vector3(20, 20, 20), new Vector3(40, 90, 160) };
		fader.backgroundPlane = add("BackgroundPlane", 0, 0, 5, 30, "logoBackground");
		var music = withAudio<musicPlayer>(add("MusicPlayer", 0, 0));
		music.audio.loop = true;
		music.menuMusic = clip("menuMusic");
		music.ingameMusic_01 = clip("ingameMusic_01");
		add("ReleaseManager", 0, 0).AddComponent<globalReleaseManager>().releaseModel = globalReleaseType.FreeWithAds;
		add("InternetRegister", 0, 0).AddComponent<internetRegisterClass>();
	}

	private static void menu()
	{
		mainCamera();
		var menu = withAudio<MenuManager>(add("MenuManager", 0, 0));
		menu.tapSfx = clip("tap");
		// Three buttons slide in from each side; Start and Exit pulse from 2.5, the others from 1.7.
		string[] buttons = { "_BtnStart", "_BtnSettings", "_BtnAbout", "_BtnExit", "_BtnMoreGames", "_BtnShop" };
		var animator = add("MenuObjectsAnimator", 0, 0).AddComponent<menuObjectsAnimator>();
		animator.menuObjects = new GameObject[6];
		animator.finalPositionX = new float[6];
		for (int i = 0; i < 6; i++)
		{
			float side = i < 3 ? -1 : 1;
			// For i = 0: side -1, x -18, y 3, scale 2.5, material "BtnStart" (Substring drops the
			// underscore), final x -4. For i = 4: x 18, y 3 - 1 × 3 = 0, scale 1.7, final x 4.
			animator.menuObjects[i] = add(buttons[i], side * 18, 3 - (i % 3) * 3, -1, i % 3 == 0 ? 2.5f : 1.7f, buttons[i].Substring(1), true);
			animator.finalPositionX[i] = side * 4;
		}
		// The animator's first entry is _BtnStart.
		menu.startButton = animator.menuObjects[0];
		animator.logos = new[] { add("TitleLogo", 0, 8, -1, 4, "titleLogo") };
		add("HeartBG", -11, -6, -1, 1.5f, "heart", true).AddComponent<fixButtonPositionOnAllResolutions>();
		animator.performanceObjects = new[] { add("Cloud_1", -10, 6, 2, 3, "cloud"), add("Cloud_2", 6, 5, 2, 3, "cloud") };
		foreach (var cloud in animator.performanceObjects)
		{
			cloud.AddComponent<cloudMover>();
		}
		add("SunRays", 0, 3, 4, 10, "sunRays").AddComponent<simpleRotator>();
		loadingScreen();
	}

	private static void selection()
	{
		mainCamera();
		var seats = withAudio<inputController>(add("InputController", 0, 0));
		seats.tapSfx = clip("tap");
		// One entry per seat, the first differing from the other three.
		seats.initialState = new[] { 0, 1, 1, 1 };
		seats.imageFrames = new GameObject[4];
		var pictures = new Material[4][];
		for (int s = 0; s < 4; s++)
		{
			string seat = "0" + (s + 1);
			// Each seat's pictures come in the order human, ai, none.
			pictures[s] = new[] { material("seat" + seat + "_human"), material("seat" + seat + "_ai"), material("seat" + seat + "_none") };
			// Frames stand at x -9, -3, 3 and 9, each with its arrows 2 units to either side: seat
			// index 2 has its frame at 3 and arrows at 1 and 5.
			seats.imageFrames[s] = add("Frame_" + seat, -9 + s * 6, 1, 0, 3, "frame");
			add("Arrow_L_" + seat, -11 + s * 6, -2, -1, 1.5f, "arrowLeft", true);
			add("Arrow_R_" + seat, -7 + s * 6, -2, -1, 1.5f, "arrowRight", true);
		}
		seats.characterMaterials_01 = pictures[0];
		seats.characterMaterials_02 = pictures[1];
		seats.characterMaterials_03 = pictures[2];
		seats.characterMaterials_04 = pictures[3];
		seats.startButton = add("StartBTN", 0, -6, -1, 2.3f, "startButton", true);
		loadingScreen();
	}

	private static void options()
	{
		mainCamera();
		var settings = withAudio<optionController>(add("OptionController", 0, 0));
		settings.tapSfx = clip("tap");
		settings.boardMaterials = boards();
		settings.farBGMaterials = backgrounds();
		// Both entries start at 0, matching board_1 and farBG_1 on the frames below.
		settings.initialState = new int[2];
		settings.boardFrame = add("BoardFrame", -5, 2, 0, 5, "board_1");
		settings.farBGFrame = add("FarBGFrame", 5, 2, 0, 5, "farBG_1");
		// Each pair of arrows sits 4 units either side of its frame at x -5 or 5.
		add("Arrow_L_01", -9, 2, -1, 1.5f, "arrowLeft", true);
		add("Arrow_R_01", -1, 2, -1, 1.5f, "arrowRight", true);
		add("Arrow_L_02", 1, 2, -1, 1.5f, "arrowLeft", true);
		add("Arrow_R_02", 9, 2, -1, 1.5f, "arrowRight", true);
		add("Checkbox-Gfx", -5, -3, -1, 1, "checkbox", true);
		// At z -2 the check mark is nearer the camera at z -10 than its box at -1.
		settings.checkMarkGfx = add("CheckMarkGfx", -5, -3, -2, 1, "checkMark");
		add("Checkbox-Camera", 5, -3, -1, 1, "checkbox", true);
		settings.checkMarkCamera = add("CheckMarkCamera", 5, -3, -2, 1, "checkMark");
		add("BackButton", 0, -6, -1, 2.21f, "backButton", true);
		loadingScreen();
	}

	private static void about()
	{
		mainCamera();
		add("MoreGames", 0, 0).AddComponent<moreGamesTap>();
		string[] links = { "__snakeFree", "__snakeFull", "__BTMFREE", "__BTMFULL", "__BrirevoWeb", "__BrirevoFacebook" };
		for (int i = 0; i < links.Length; i++)
		{
			// The six links run from x -10 to 10, four units apart.
			add(links[i], -10 + i * 4, 0, -1, 3, "link", true);
		}
	}

	/// <summary>
	/// (_x, _y) turned 90 degrees counter-clockwise _quarters times: seat s's board is seat 0's
	/// turned s times.
	/// </summary>
	private static Vector3 turned(float _x, float _y, int _quarters, float _z)
	{
		// Each pass maps (x, y) to (-y, x): (-5, -5) goes to (5, -5), then (5, 5), then (-5, 5).
		// Zero or negative _quarters leaves the point as it is; _z passes through.
		for (int i = 0; i < _quarters; i++)
		{
			float x = _x;
			_x = -_y;
			_y = x;
		}
		return new Vector3(_x, _y, _z);
	}

	private static GameObject addAt(string _name, Vector3 _position, float _scale = 1, string _material = null, bool _tappable = false)
	{
		return add(_name, _position.x, _position.y, _position.z, _scale, _material, _tappable);
	}

	/// <summary>
	/// Seat 0 enters on square 0 at the bottom left and goes right; squares run counter-clockwise,
	/// ten a side. Its yard is outside that corner and its home lane runs from square 39 towards the
	/// centre. Cells 40 to 69 stand on squares 0 to 29 again.
	/// </summary>
	private static void game()
	{
		var holder = add("CameraHolder", 0, 0);
		holder.AddComponent<cameraManager>();
		var camera = mainCamera();
		// Parenting puts the camera under the holder, so cameraManager's turn of the holder about
		// z turns the view. The camera sits on that axis at (0, 0, -10).
		camera.transform.parent = holder.transform;
		var controllerObject = add("GameController", 0, 0);
		var game = withAudio<globalGameController>(controllerObject);
		var effects = controllerObject.AddComponent<specialEffects>();
		effects.cameraHolder = holder;
		// Both effects leave the scene as prefabs. SM_destroyThisTimed, added after Prefab, still
		// reaches each copy, since instantiate copies every component but the Transform.
		effects.effect = new[] { EngineLoop.Prefab(add("CaptureFX", 0, 0, -2, 1, "captureFX")), EngineLoop.Prefab(add("EnterFX", 0, 0, -2, 1, "enterFX")) };
		foreach (var effect in effects.effect)
		{
			effect.AddComponent<SM_destroyThisTimed>();
		}
		game.beanStepSfx = clip("beanStep");
		game.mainCamera = camera.gameObject;
		game.mainCameraHolder = holder;
		// One entry square per side of ten.
		game.startIndexForPlayers = new[] { 0, 10, 20, 30 };
		game.cells = new Transform[70];
		for (int i = 0; i < 70; i++)
		{
			// Cell i: x = -5 + i % 10, y = -5, turned i % 40 / 10 times. Cell 15 is (0, -5) turned
			// once, (5, 0). Cell 45 has i % 40 = 5, so it stands where cell 5 does.
			game.cells[i] = addAt("Cell_" + i, turned(-5 + i % 10, -5, i % 40 / 10, 0.5f), 1, "cell").transform;
		}
		game.cellsFreeFlag = new GameObject[70];
		game.playersFirstSixFlag = new bool[4];
		var beans = new GameObject[4][];
		var landingCells = new GameObject[4][];
		var startingCells = new GameObject[4][];
		game.endGameChars = new GameObject[4];
		for (int s = 0; s < 4; s++)
		{
			string seat = (s + 1).ToString();
			beans[s] = new GameObject[4];
			landingCells[s] = new GameObject[4];
			startingCells[s] = new GameObject[4];
			for (int b = 0; b < 4; b++)
			{
				// b % 2 and b / 2 give a 2 × 2 yard, from (-7.5, -7.5) to (-6.5, -6.5) for seat 0,
				// turned for the other seats.
				var yard = turned(-7.5f + b % 2, -7.5f + b / 2, s, 0.5f);
				startingCells[s][b] = addAt("StartingCell_" + seat + "_" + (b + 1), yard);
				// The landing cells run along the diagonal from (-4, -4) to (-1, -1), towards the
				// centre.
				landingCells[s][b] = addAt("LandingCell_" + seat + "_" + (b + 1), turned(-4 + b, -4 + b, s, 0.5f), 1, "landingCell_" + seat);
				// Beans at z -1 stand in front of the cells at 0.5 and are tagged p1Bean to
				// p4Bean.
				var bean = add("_player_" + seat + "_" + (b + 1), yard.x, yard.y, -1, 0.8f, "bean_" + seat, true);
				bean.tag = "p" + seat + "Bean";
				var smoke = add("Smoke_" + seat + "_" + (b + 1), yard.x, yard.y, -1.5f, 1, "smoke");
				smoke.transform.parent = bean.transform;
				// The smoke follows its bean as a child and starts hidden until
				// beanManager.makeSmokeFX shows it.
				smoke.SetActive(false);
				bean.AddComponent<beanManager>().smokeFX = smoke;
				beans[s][b] = bean;
			}
			// As a prefab, each winner icon is never woken or updated in the scene; only its
			// copies are.
			game.endGameChars[s] = EngineLoop.Prefab(add("Winner_" + seat, 0, 0, -5, 1.5f, "winner_" + seat));
			game.endGameChars[s].AddComponent<endGameIconManager>();
		}
		game.player_1_beans = beans[0];
		game.player_2_beans = beans[1];
		game.player_3_beans = beans[2];
		game.player_4_beans = beans[3];
		game.player_1_landingCells = landingCells[0];
		game.player_2_landingCells = landingCells[1];
		game.player_3_landingCells = landingCells[2];
		game.player_4_landingCells = landingCells[3];
		game.player_1_startingCells = startingCells[0];
		game.player_2_startingCells = startingCells[1];
		game.player_3_startingCells = startingCells[2];
		game.player_4_startingCells = startingCells[3];
		game.player_1_finalCellPlace = new GameObject[4];
		game.player_2_finalCellPlace = new GameObject[4];
		game.player_3_finalCellPlace = new GameObject[4];
		game.player_4_finalCellPlace = new GameObject[4];
		game.endGameDummyPos = add("EndGameDummyPos", 0, -6, -5);
		game.endGamePlane = add("EndGamePlane", 0, 0, -4, 30, "endGamePlane");
		game.helperFinger = add("HelperFinger", 11, 0.65f, -3, 1, "finger");
		game.helperFinger.AddComponent<fingerAnimation>();
		// Inactive at load, the finger's script is not woken until the object is set active, which
		// wakes it with its children.
		game.helperFinger.SetActive(false);
		game.characterMoodsObject = add("CharacterMood", -11, 0, -1, 3, "characterMood");
		// Index 0 is the face while a roll is coming and 1 the face once the die settles, as
		// adjustCharacterMoodTexture reads them.
		game.characterMoodsObject.AddComponent<characterMoodController>().moodTextures = new[] { texture("moodWaiting"), texture("moodSettled") };

		var dice = withAudio<diceController>(add("Dice", 11, 5, -1, 1.5f, "dice"));
		dice.UICamera = camera;
		dice.globalController = controllerObject;
		dice.characterMoodsObject = game.characterMoodsObject;
		dice.rollDiceSfx = clip("rollDice");
		dice.rollSixSfx = clip("rollSix");
		var slider = withAudio<diceSliderController>(add("SliderButton", 11, 1.5f, -1, 1, "sliderButton", true));
		slider.UICamera = camera;
		slider.sliderStressSfx = clip("sliderStress");
		slider.sliderReleaseSfx = clip("sliderRelease");
		add("InputManager", 0, 0).AddComponent<inputManager>().UICamera = camera;

		var sun = add("Sun", 8, 7, 3, 2, "sun");
		sun.AddComponent<sunController>();
		var pause = withAudio<pauseManager>(add("PauseManager", 0, 0));
		pause.uiCamera = camera;
		pause.tmpSun = sun;
		pause.pauseBip = clip("pauseBip");
		add("PauseBtn", -12, 7, -2, 1.2f, "pauseButton", true);
		pause.soundButton = add("SoundBtn", -12, 5.5f, -2, 1.2f, "soundButton", true);
		pause.soundBtnTextures = new[] { texture("soundOn"), texture("soundOff") };
		pause.pausePlane = add("PausePlane", 0, 0, -5, 30, "pausePlane");
		string[] pauseButtons = { "_pauseContiune", "_pauseReload", "_pauseExit" };
		for (int i = 0; i < 3; i++)
		{
			// The three buttons sit at y 2, 0 and -2, parented to the pause plane and in front of
			// it at z -6.
			add(pauseButtons[i], 0, 2 - i * 2, -6, 1.8f, pauseButtons[i].Substring(1), true).transform.parent = pause.pausePlane.transform;
		}
		var settings = add("RevokeSettings", 0, 0).AddComponent<revokeSettings>();
		// At z 10 the far background is behind everything else; the board at z 1 and scale 12
		// spans the cells from -5 to 5.
		settings.farBG = add("FarBG", 0, 0, 10, 30, "farBG_1");
		settings.gameBoard = add("GameBoard", 0, 0, 1, 12, "board_1");
		settings.farBGMaterial = backgrounds();
		settings.gameBoardMaterial = boards();
		// This object has no material, only text for the fps script.
		var counter = add("fps", -12, -7, -2);
		counter.AddComponent<TextMesh>();
		counter.AddComponent<fps>();
		add("SM_rotateThis", 12, -7, 2, 1, "gear").AddComponent<SM_rotateThis>();
		add("SM_randomRotation", -12, -4, 2, 1, "rock").AddComponent<SM_randomRotation>();
	}
}
