// The host's part: builds the scene as the Unity scene would hold it, in code. Each object is named
// after the field it fills; the screens start inactive and Main is the start.
using System;
using System.IO;
using System.Xml.Linq;
using UnityEngine;

namespace Example
{
	public static class Scene
	{
		/// <summary>Where the HUD camera looks, away from the table.</summary>
		static readonly Vector3 Hud = new Vector3(0, 100, -1);
		static int slot;
		/// <summary>
		/// Transform of the "Scene" object; Make parents every top-level object under it, and Build
		/// and BuildTable both read it, so it must be set before either makes anything.
		/// </summary>
		static Transform root;

		/// <summary>Empties the world and builds the scene; Main starts in the first frame.</summary>
		public static void Build()
		{
			// Host.Reset empties the world, time, input and resolution first, so a second Build
			// starts fresh rather than adding a second copy of every object.
			Host.Reset();
			slot = 0;
			var scene = new GameObject("Scene");
			// The root stays inactive until the last line of Build. Until then nothing under it
			// counts as activeInHierarchy, which Host checks before sending Start or any other
			// message, so no behaviour is reached while its fields are still unset.
			scene.SetActive(false);
			root = scene.transform;

			var config = Make("ExternalConfig", root, Vector3.zero).AddComponent<ExternalConfig>();
			// Both files are read at once from disk relative to the program's base directory; a
			// missing file makes File.ReadAllText throw and Build stops here.
			config.configFile = Asset(ExternalConfig.PATH);
			config.matchesFile = Asset("Assets/Matches.xml");
			Make("Main", root, Vector3.zero).AddComponent<Main>();

			// The HUD camera sits 9 units behind the Hud point on z, at (0, 100, -10), so it faces
			// every screen that is built around Hud.
			var hudCamera = Make("HudCamera", root, Hud + new Vector3(0, 0, -9)).AddComponent<Camera>();
			hudCamera.gameObject.AddComponent<HudCamera>();

			var sounds = Make("SoundsController", root, Vector3.zero).AddComponent<SoundsController>();
			sounds.MusicSource = Make("MusicSource", sounds.transform, Vector3.zero).AddComponent<AudioSource>();
			sounds.SoundsSource = Make("SoundsSource", sounds.transform, Vector3.zero).AddComponent<AudioSource>();

			// These four buttons are made once, under MenuButtons, and the same colliders are
			// later handed to teamSelection, groupScreen and fixture. Those screens therefore
			// share one object per button rather than owning copies.
			var buttons = Make("MenuButtons", root, Hud).AddComponent<MenuButtons>();
			buttons.OptionsButton = SharedButton("OptionsButton", buttons.transform);
			buttons.LeaderboardButton = SharedButton("LeaderboardButton", buttons.transform);
			buttons.LeaderboardButton.gameObject.AddComponent<LeaderboardsButton>();
			buttons.Back = SharedButton("Back", buttons.transform);
			buttons.StartButton = SharedButton("StartButton", buttons.transform);
			Art("StartGlow", buttons.transform, 0, -3).gameObject.AddComponent<ShowOnGOEnabled>().target = buttons.StartButton.gameObject;

			var menus = Make("MenuController", root, Vector3.zero).AddComponent<MenuController>();

			var mainMenu = Screen<MainMenu>("mainMenu");
			menus.mainMenu = mainMenu;
			mainMenu.StartButton = Button("StartButton", mainMenu.transform);
			mainMenu.OptionsButton = Button("OptionsButton", mainMenu.transform);
			mainMenu.LeaderboardButton = Button("LeaderboardButton", mainMenu.transform);
			mainMenu.LeaderboardButton.gameObject.AddComponent<LeaderboardsButton>();
			var logo = Art("Logo", mainMenu.transform, 0, 1).gameObject;
			var oscilate = logo.AddComponent<Oscilate>();
			oscilate.Amplitude = new Vector3(0, 0, 5);
			oscilate.Speed = 2;
			logo.AddComponent<ScaleForRatio>();

			menus.loadingScreen = Screen<LoadingScreen>("loadingScreen");
			Art("Loading", menus.loadingScreen.transform, 0, 0);

			var teamSelection = Screen<TeamSelectionSceen>("teamSelection");
			menus.teamSelection = teamSelection;
			teamSelection.OptionsButton = buttons.OptionsButton;
			teamSelection.LeaderboardButton = buttons.LeaderboardButton;
			teamSelection.Back = buttons.Back;
			teamSelection.StartButton = buttons.StartButton;
			// SelectedName is placed 1.5 below the Hud point and the glow 1 above it. Text and Art
			// both add Hud to the offsets given.
			teamSelection.SelectedName = Text("SelectedName", teamSelection.transform, 0, -1.5f);
			teamSelection.Carrousell = Make("Carrousell", teamSelection.transform, Hud).AddComponent<TeamsCarrousell>();
			teamSelection.Carrousell.glow = Art("glow", teamSelection.transform, 0, 1).gameObject;
			teamSelection.Carrousell.materialForShields = new Material { name = "shield" };

			var groupScreen = Screen<GroupScreen>("groupScreen");
			menus.groupScreen = groupScreen;
			groupScreen.background = Art("background", groupScreen.transform, 0, 0);
			groupScreen.shield = Art("shield", groupScreen.transform, -3, 0);
			groupScreen.OptionsButton = buttons.OptionsButton;
			groupScreen.LeaderboardButton = buttons.LeaderboardButton;
			groupScreen.Back = buttons.Back;
			groupScreen.StartButton = buttons.StartButton;

			menus.versusScreen = Screen<VersusScreen>("versusScreen");
			Art("Title", menus.versusScreen.transform, 0, 1).gameObject.AddComponent<CurrentMatchTitle>();

			var hud = Screen<GameHud>("hudScreen");
			menus.hudScreen = hud;
			hud.timer = Text("timer", hud.transform, 0, 3.2f);
			hud.playerGoals = Text("playerGoals", hud.transform, -1, 3.2f);
			hud.opponentGoals = Text("opponentGoals", hud.transform, 1, 3.2f);
			hud.playerName = Text("playerName", hud.transform, -2, 3.2f);
			hud.opponentName = Text("opponentName", hud.transform, 2, 3.2f);
			hud.playerShield = Art("playerShield", hud.transform, -3, 3.2f);
			hud.opponentShield = Art("opponentShield", hud.transform, 3, 3.2f);
			// Every Button call takes the next grid slot, so the order of these calls decides
			// where each button lands and what the later buttons get.
			hud.options = Button("options", hud.transform);
			hud.cameraButton = Button("cameraButton", hud.transform);
			hud.quitButton = Button("quitButton", hud.transform);
			hud.GoalMessage = Art("GoalMessage", hud.transform, 0, 0).gameObject;
			var goldenGoalHud = Art("GoldenGoalHud", hud.transform, 0, 2.5f).gameObject;
			goldenGoalHud.SetActive(false);
			// This collider goes to no screen field; BuildTable hands it to each player rod's
			// TouchArea.
			var actionArea = Button("actionArea", hud.transform);

			var gameOver = Screen<GameOverScreen>("gameOverScreen");
			menus.gameOverScreen = gameOver;
			gameOver.flag = Art("flag", gameOver.transform, -2, 0);
			gameOver.result = Art("result", gameOver.transform, 0, 0);
			// Each texture is a named 1x1 placeholder. Its name is what Commands.Look prints as
			// texture= once the screen puts it on a renderer.
			gameOver.winner = new Texture2D(1, 1) { name = "winner" };
			gameOver.cupWinner = new Texture2D(1, 1) { name = "cupWinner" };
			gameOver.cupWinnerIOS = new Texture2D(1, 1) { name = "cupWinnerIOS" };
			gameOver.loser = new Texture2D(1, 1) { name = "loser" };
			gameOver.continueButton = Button("continueButton", gameOver.transform);
			gameOver.retryButton = Button("retryButton", gameOver.transform);
			gameOver.quitButton = Button("quitButton", gameOver.transform);

			var settings = Screen<SettingsScreen>("settingsScreen");
			menus.settingsScreen = settings;
			settings.closeButton = Button("closeButton", settings.transform);
			settings.soundsToggle = Button("soundsToggle", settings.transform);
			settings.musicToggle = Button("musicToggle", settings.transform);
			settings.controlsToggle = Button("controlsToggle", settings.transform);
			// Read once at build time: the toggle's renderer starts visible only if
			// SettingsScreen.invertControls is already true.
			settings.controlsToggle.GetComponent<Renderer>().enabled = SettingsScreen.invertControls;
			settings.contactUS = Button("contactUS", settings.transform);
			settings.facebookLogin = Button("facebookLogin", settings.transform);

			var quit = Screen<QuitMatch>("quitGameScren");
			menus.quitGameScren = quit;
			quit.closeButton = Button("closeButton", quit.transform);
			quit.yesButton = Button("yesButton", quit.transform);
			quit.noButton = Button("noButton", quit.transform);

			var fixture = Screen<FixtureScreen>("fixtureScreen");
			menus.fixtureScreen = fixture;
			fixture.OptionsButton = buttons.OptionsButton;
			fixture.LeaderboardButton = buttons.LeaderboardButton;
			fixture.StartButton = buttons.StartButton;
			int index = 0;
			// Each match element needs an id child, or Element returns null and .Value throws
			// before the root is activated. Root itself is not checked.
			foreach (var match in XDocument.Parse(config.matchesFile.text).Root.Elements("match")) {
				string id = match.Element("id").Value;
				// index / 4 is integer division, so four matches fill a column top to bottom
				// before the next column starts. Index 5, for example, gives x = -5 + 1 * 2.5 =
				// -2.5 and y = 2 - 1 * 1.2 = 0.8.
				var slotPosition = new Vector3(-5 + index / 4 * 2.5f, 2 - index % 4 * 1.2f, 0);
				// The object is named "Match" plus the id, which is the name a tap command must
				// use to reach it.
				var renderer = Make("Match" + id, fixture.transform, Hud + slotPosition).AddComponent<MatchRenderer>();
				renderer.id = id;
				// slotPosition is passed as the x, y offset, and Art adds Hud to it. The shields,
				// title and names therefore sit around the renderer's own position at Hud +
				// slotPosition.
				renderer.shield1 = Art("shield1", renderer.transform, slotPosition.x - 0.4f, slotPosition.y);
				renderer.shield2 = Art("shield2", renderer.transform, slotPosition.x + 0.4f, slotPosition.y);
				renderer.title = Text("title", renderer.transform, slotPosition.x, slotPosition.y + 0.4f);
				renderer.name1 = Text("name1", renderer.transform, slotPosition.x - 0.4f, slotPosition.y - 0.3f);
				renderer.name2 = Text("name2", renderer.transform, slotPosition.x + 0.4f, slotPosition.y - 0.3f);
				index++;
			}

			// The table is built last because it needs the HUD camera, the action area and the
			// golden goal HUD made above.
			BuildTable(hudCamera, actionArea, goldenGoalHud);
			scene.SetActive(true);
		}

		/// <summary>The table: the ball, its serve points and goals, both sides' rods, the countdown.</summary>
		static void BuildTable(Camera hudCamera, Collider actionArea, GameObject goldenGoalHud)
		{
			var bounds = Make("Table", root, new Vector3(0, 0.5f, 0));
			// The table spans 6 on x, 1 on y and 15 on z. The goals at z ±7.2 fall just inside its
			// ends.
			bounds.transform.localScale = new Vector3(6, 1, 15);
			bounds.AddComponent<BoxCollider>();

			var ball = Make("Ball", root, new Vector3(0, 0.5f, 0));
			ball.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			ball.AddComponent<Renderer>();
			ball.AddComponent<Rigidbody>();
			ball.AddComponent<BoxCollider>();
			ball.AddComponent<Ball>().trailRenderer = Make("Trail", ball.transform, ball.transform.position).AddComponent<TrailRenderer>();
			bounds.AddComponent<KeepObjectOnBounds>().target = ball;

			var camera = Make("MainCamera", root, new Vector3(-4.5f, 9, 0)).AddComponent<Camera>();
			camera.fieldOfView = 54;
			camera.gameObject.AddComponent<CameraController>().ball = ball;

			var keeper = Make("ScoreKeeper", root, Vector3.zero).AddComponent<ScoreKeeper>();
			keeper.ballGO = ball;
			// ServePoint1 sits at x -2.8 and pushes +300 on x; ServePoint2 sits at +2.8 and pushes
			// -300. Each of them pushes toward the middle of the table.
			keeper.serverPlaces = new[] { ServePoint("ServePoint1", -2.8f, 300), ServePoint("ServePoint2", 2.8f, -300) };
			// Each goal is paired with a serve point: OpponentGoal at z 7.2 with serverPlaces[1],
			// and PlayerGoal at -7.2 with serverPlaces[0].
			Goal("OpponentGoal", 7.2f, true, keeper.serverPlaces[1], keeper.gameObject);
			Goal("PlayerGoal", -7.2f, false, keeper.serverPlaces[0], keeper.gameObject);

			// The player rods are the keeper with one figure at z -6 and three strikers at z 2.
			// Both are driven by DemoInput and TouchArea rather than BarAI.
			foreach (var (name, z, figures) in new[] { ("PlayerKeeper", -6f, 1), ("PlayerStrikers", 2f, 3) }) {
				// The figures are discarded here; only the opponent rods pass them on, to BarAI.
				var rod = Rod(name, z, figures, ball, out _);
				var input = rod.AddComponent<DemoInput>();
				input.start = -1;
				input.lenght = 2;
				var area = rod.AddComponent<TouchArea>();
				// In this Rect, xMin and yMin are 0, xMax is 1 and yMax is 0.5.
				area.area = new Rect(0, 0, 1, 0.5f);
				area.actionArea = actionArea;
				area.targetCamera = hudCamera;
			}
			// The opponent rods mirror the player's at z 6 and z -2.
			foreach (var (name, z, figures) in new[] { ("OpponentKeeper", 6f, 1), ("OpponentStrikers", -2f, 3) }) {
				var rod = Rod(name, z, figures, ball, out var players);
				var ai = rod.AddComponent<BarAI>();
				ai.players = players;
				ai.ball = ball;
				ai.start = -1;
				ai.end = 1;
			}

			var countDown = Make("CountDown", root, new Vector3(0, 2, 0));
			countDown.AddComponent<Renderer>();
			countDown.AddComponent<TextMesh>();
			var counter = countDown.AddComponent<CountDown>();
			counter.textMesh = countDown.GetComponent<TextMesh>();
			// VersusScreen waits this many seconds after CountDown.Count before it shows the HUD
			// and starts play.
			counter.from = 3;

			var golden = Make("GoldenGoalController", root, Vector3.zero).AddComponent<GoldenGoalController>();
			golden.GoldMaterial = new Material { name = "Gold" };
			golden.NormalMaterial = new Material { name = "Normal" };
			golden.GoldenGoalHud = goldenGoalHud;
			// The controller's own renderer starts with the normal material; the gold one is only
			// stored.
			golden.gameObject.AddComponent<Renderer>().material = golden.NormalMaterial;
		}

		/// <summary>
		/// The returned object, not the ServePoint component, is what ScoreKeeper.serverPlaces and
		/// GoalArea.servePoint hold.
		/// </summary>
		static GameObject ServePoint(string name, float x, float push)
		{
			var point = Make(name, root, new Vector3(x, 0.5f, 0)).AddComponent<ServePoint>();
			point.direction = new Vector3(push, 0, 0);
			point.randomAdd = new Vector3(0, 0, 200);
			point.edgePull = 1;
			return point.gameObject;
		}

		static void Goal(string name, float z, bool isPlayer, GameObject servePoint, GameObject scoreKeeper)
		{
			var goal = Make(name, root, new Vector3(0, 0.5f, z));
			goal.transform.localScale = new Vector3(2, 1, 0.4f);
			// As a trigger, the goal gets OnTriggerEnter with the ball's collider from the hit
			// command, where a plain collider would get OnCollisionEnter.
			goal.AddComponent<BoxCollider>().isTrigger = true;
			var area = goal.AddComponent<GoalArea>();
			area.isPlayer = isPlayer;
			area.servePoint = servePoint;
			area.scoreKeeper = scoreKeeper;
		}

		static GameObject Rod(string name, float z, int count, GameObject ball, out GameObject[] figures)
		{
			var rod = Make(name, root, new Vector3(0, 0.8f, z));
			rod.AddComponent<Rigidbody>();
			var sound = rod.AddComponent<PlaySoundOnCollission>();
			sound.sound = SFX.kick;
			sound.collideWith = ball;
			figures = new GameObject[count];
			for (int i = 0; i < count; i++) {
				// The figures are spread 1.8 apart and centred on x 0. With three figures, i = 0,
				// 1 and 2 give x = -1.8, 0 and 1.8; a single figure gets x = 0.
				figures[i] = Make(name + "Figure" + (i + 1), rod.transform, new Vector3((i - (count - 1) / 2f) * 1.8f, 0.5f, z));
				figures[i].AddComponent<Renderer>();
			}
			return rod;
		}

		static TextAsset Asset(string path) { return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, path))); }

		/// <summary>
		/// Every object is made through here. The name given is what Commands.Find matches and
		/// Commands.Look prints.
		/// </summary>
		static GameObject Make(string name, Transform parent, Vector3 position)
		{
			var go = new GameObject(name);
			go.transform.parent = parent;
			go.transform.position = position;
			return go;
		}

		static T Screen<T>(string name) where T : MenuScreen
		{
			var screen = Make(name, root, Hud);
			// The object is deactivated before the screen component is added. It stays inactive
			// after the root is activated, and appears in Look's "screens:" line only once
			// something activates it.
			screen.SetActive(false);
			return screen.AddComponent<T>();
		}

		/// <summary>A picture on the HUD, at x, y from its centre.</summary>
		static Renderer Art(string name, Transform parent, float x, float y)
		{
			return Make(name, parent, Hud + new Vector3(x, y, 0)).AddComponent<Renderer>();
		}

		static TextMesh Text(string name, Transform parent, float x, float y)
		{
			// The TextMesh sits on an object that already has a Renderer. Look prints the text
			// while that renderer is enabled.
			return Art(name, parent, x, y).gameObject.AddComponent<TextMesh>();
		}

		/// <summary>A button on the HUD, each in a place of its own.</summary>
		static Collider Button(string name, Transform parent)
		{
			// The slot is split into 12 columns a unit apart from x -5.6, with rows 0.6 apart from
			// y 3.2; slot / 12 is integer division. Slot 13, for example, gives x = -4.6 and y =
			// 2.6.
			var button = Art(name, parent, -5.6f + slot % 12, 3.2f - slot / 12 * 0.6f).gameObject;
			slot++;
			button.transform.localScale = new Vector3(0.8f, 0.4f, 0.1f);
			// The collider is what Tap looks for, so every button can be tapped by name.
			return button.AddComponent<BoxCollider>();
		}

		/// <summary>A button that Button3D keeps in its place on the screen.</summary>
		static Collider SharedButton(string name, Transform parent)
		{
			var button = Button(name, parent);
			var placed = button.gameObject.AddComponent<Button3D>();
			var position = button.transform.position - Hud;
			// The offset from the Hud point becomes a fraction of a fixed 1280 by 720 screen, with
			// 0.5 at the centre; a button at Hud itself gets 0.5, 0.5. The divisors are fixed and
			// do not follow Screen.SetResolution.
			placed.xPos = position.x * Camera.PixelsPerUnit / 1280 + 0.5f;
			placed.yPos = position.y * Camera.PixelsPerUnit / 720 + 0.5f;
			placed.texture = new Texture2D(1, 1) { name = "button" };
			placed.pressedTexture = new Texture2D(1, 1) { name = "buttonPressed" };
			return button;
		}
	}
}
