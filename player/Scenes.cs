// The scenes, built as a scene file would lay them out: each object the scripts look up by name
// or tag, and every public handler a button or event calls wired to a named button.
// 0 splash, 1 main menu, 2 level select, 3 game over, 4 to 18 the levels 1 to 15.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds every scene from code: Register hands each builder to Engine under its scene index, and
/// the helpers below make the UI objects, buttons and track pieces that the builders combine.
/// </summary>
public static class Scenes
{
	/// <summary>Where the track's hazards start, the gap between them, and the side lanes' x.</summary>
	public const float HazardStart = 150, HazardGap = 12, Lane = 4;

	public static void Register()
	{
		Engine.RegisterScene(0, () => new GameObject("Presents", typeof(Presents)));
		Engine.RegisterScene(1, MainMenu);
		Engine.RegisterScene(2, LevelSelect);
		Engine.RegisterScene(3, GameOverScene);
		// Indices 4 to 18 are the 15 levels, so Level(4) builds level 1 and Level(18) builds level
		// 15.
		for (int level = 4; level <= 18; level++)
		{
			// The copy gives each lambda its own index. A for-loop variable is shared across
			// iterations, so without the copy every builder would see its final value, 19.
			int index = level;
			Engine.RegisterScene(index, () => Level(index));
		}
	}

	// ---- helpers ----

	static GameObject Ui(string name, GameObject parent, params Type[] types)
	{
		// Every UI object gets a RectTransform before its other components; later
		// GetComponent<RectTransform>() calls, such as the Motion button's handler and the info
		// screen's sizeDelta, depend on it.
		var o = new GameObject(name, types.Prepend(typeof(RectTransform)).ToArray());
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	static Text Label(string name, GameObject parent, string text)
	{
		var label = Ui(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static GameObject Btn(string name, GameObject parent, params UnityAction[] handlers)
	{
		var o = Ui(name, parent, typeof(Image), typeof(Button));
		// Each button gets a child Text named "Label" that shows the button's own name;
		// Program.Screen reads this child as the button's text.
		Label("Label", o, name);
		// Listeners are added in argument order, so a leading click sound plays before the
		// button's action.
		foreach (var handler in handlers) o.GetComponent<Button>().onClick.AddListener(handler);
		return o;
	}

	static GameObject Thing(string name, float x, float z, Vector3 size, bool trigger, params Type[] types)
	{
		// Collider and Renderer always come first and the extra types after them. y is fixed at
		// 0.5, the orange's starting height.
		var o = new GameObject(name, new[] { typeof(Collider), typeof(Renderer) }.Concat(types).ToArray());
		o.transform.position = new Vector3(x, 0.5f, z);
		o.GetComponent<Collider>().size = size;
		o.GetComponent<Collider>().isTrigger = trigger;
		return o;
	}

	/// <summary>
	/// With no parent the effect is a plain root object; with a parent it is a UI child carrying a
	/// RectTransform.
	/// </summary>
	static GameObject Effect(string name, GameObject parent = null) => parent == null ? new GameObject(name, typeof(ParticleSystem)) : Ui(name, parent, typeof(ParticleSystem));

	/// <summary>Names each AudioClip field's placeholder clip after the field.</summary>
	static T Clips<T>(T component) where T : Component
	{
		// Only public fields declared with type AudioClip on T are filled. For example,
		// SoundManager.Coin gets a clip named "Coin", so playing it logs "sound Coin".
		foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(component, new AudioClip(field.Name));
		return component;
	}

	static GameObject Place(GameObject o, float x = 0, float y = 0)
	{
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// Two AudioSources, one for music and one for effects, like the level's Sound Manager.
	/// </summary>
	static MenuSoundManager MenuSound() => Clips(new GameObject("Menu Sound", typeof(AudioSource), typeof(AudioSource)).AddComponent<MenuSoundManager>());

	// ---- menus ----

	static void MainMenu()
	{
		// Both menu scenes create an object named "Menu" with MenuButtons; the buttons below call
		// its methods.
		var menu = new GameObject("Menu").AddComponent<MenuButtons>();
		var sound = MenuSound();
		// click is passed first to every button, so the click sound comes before each action.
		UnityAction click = sound.PlayButtonSound;
		var canvas = Ui("Canvas", null);
		Label("GAME TITLE", canvas, "Game Title");
		var main = Ui("MAIN", canvas);
		Btn("Play", main, click, menu.StartCoroutine);
		Btn("Options", main, click, menu.OptionsBtn);
		Btn("Credits", main, click, menu.CreditsBtn);
		Btn("Leaderboards", main, click, menu.LeaderBoards);
		Btn("Rate", main, click, menu.RateApp);
		Btn("Like", main, click, menu.LikePage);
		Btn("Exit", main, click, menu.ExitBtn);
		// The Options and Credits panels start 2000 units right of the MAIN panel.
		var options = Place(Ui("OPTIONS", canvas), 2000);
		var motion = Btn("Motion Button", options, click);
		// The lambda reads motion only when the button is clicked, after Btn has returned, and
		// passes the button's RectTransform to the handler.
		motion.GetComponent<Button>().onClick.AddListener(() => menu.MotionToggle(motion.GetComponent<RectTransform>()));
		var music = Btn("Music Button", options, click).GetComponent<Button>();
		// The two listeners run in the order added: MenuButtons toggles first, then the sound
		// manager.
		music.onClick.AddListener(() => menu.MusicToggle(music));
		music.onClick.AddListener(() => sound.ToggleMenuMusic(true));
		var sfx = Btn("SFX Button", options, click).GetComponent<Button>();
		sfx.onClick.AddListener(() => menu.SFXToggle(sfx));
		sfx.onClick.AddListener(() => sound.ToggleMenuSFX(true));
		Btn("Options Back", options, click, menu.BackToMain);
		var credits = Place(Ui("CREDITS", canvas), 2000);
		Label("Credits Text", credits, "Made by the developers");
		Btn("Credits Back", credits, click, menu.BackToMain);
		var orange = new GameObject("Menu Orange", typeof(Rigidbody), typeof(Collider), typeof(Renderer));
		// The black screen starts fully transparent and disabled, so Program.Screen does not list
		// it.
		menu.BlackScreen = Ui("Black Screen", canvas, typeof(Image));
		menu.BlackScreen.GetComponent<Image>().color = new Color(0, 0, 0, 0);
		menu.BlackScreen.GetComponent<Image>().enabled = false;
		menu.SelectPanel = Ui("Select Panel", canvas);
		// An x scale of 0 collapses the Select panel to zero width; the Confirm panel below starts
		// the same way.
		menu.SelectPanel.transform.localScale = new Vector3(0, 1, 1);
		// Start runs click, then StartBtn with the menu orange, then the fall sound, then
		// LockButtons.
		Btn("Start", menu.SelectPanel, click, () => menu.StartBtn(orange), sound.OrangeFallSound, menu.LockButtons);
		Btn("Delete Progress", menu.SelectPanel, click, menu.DropConfirm);
		menu.ConfirmPanel = Ui("Confirm Panel", canvas);
		menu.ConfirmPanel.transform.localScale = new Vector3(0, 1, 1);
		Label("Confirm Text", menu.ConfirmPanel, "Delete all progress?");
		// Yes deletes the progress and then closes the confirm panel through the same handler that
		// No uses.
		Btn("Yes", menu.ConfirmPanel, click, menu.DeleteProgres, menu.UndropConfirm);
		Btn("No", menu.ConfirmPanel, click, menu.UndropConfirm);
	}

	static void LevelSelect()
	{
		var menu = new GameObject("Menu").AddComponent<MenuButtons>();
		var sound = MenuSound();
		UnityAction click = sound.PlayButtonSound;
		var canvas = Ui("Levels Menu Canvas", null);
		var panel = Ui("Panel", canvas, typeof(ScrollRect));
		var scroll = Ui("ScrollPanel", panel, typeof(PanelSnap));
		for (int n = 1; n <= 15; n++)
		{
			int level = n;
			// Five levels a chapter page; page c sits 700 up, in view when the list is dragged to -700 c.
			var button = Place(Btn("Level " + n, scroll, click, () => menu.ShowGoal(level)), -400 + 200 * ((n - 1) % 5), 700 * ((n - 1) / 5));
			// Each level button carries a child image named after its number, such as Lock7.
			Ui("Lock" + n, button, typeof(Image));
		}
		Label("Completed Text", canvas, "Completed");
		Btn("BackToMainBtn", canvas, click, menu.BackToMainMenu);
		Btn("Info", canvas, click, menu.Info);
		Btn("Stats", canvas, click, menu.ShowStats);
		var info = Ui("Information Screen", canvas);
		info.GetComponent<RectTransform>().sizeDelta = new Vector2(800, 600);
		Label("Info Text", info, "Roll the orange to the end of each level; collect rings and stars to unlock the next one.");
		Btn("Close Info", info, click, menu.Info);
		menu.StatsScreen = Ui("Stats Screen", canvas);
		Btn("Close Stats", menu.StatsScreen, click, menu.ShowStats);
		// The Stats screen starts inactive, so it and its Close button stay out of Program.Screen
		// until it is activated.
		menu.StatsScreen.SetActive(false);
		var goals = Ui("Goals Panel", canvas);
		Label("Goal Rings Text", goals, "");
		Label("Goal Stars Text", goals, "");
		Btn("Play Level", goals, click, menu.LoadLevel);
		Btn("Close Goals", goals, click, menu.HideGoal);
		var loading = Ui("Loading Screen", canvas, typeof(Image));
		// The loading image and its Loading component start disabled, and the three children below
		// are set inactive after their references are stored.
		loading.GetComponent<Image>().enabled = false;
		var loader = loading.AddComponent<Loading>();
		loader.enabled = false;
		var loadingText = Label("Loading Text", loading, "Loading...");
		Ui("Loading Glow", loadingText.gameObject, typeof(Image));
		loader.LoadingText = loadingText.GetComponent<RectTransform>();
		loader.OrangeUI = Ui("Orange UI", loading, typeof(Image)).GetComponent<RectTransform>();
		loader.HintText = Label("Hint Text", loading, "").GetComponent<RectTransform>();
		loader.HintText.gameObject.SetActive(false);
		loader.LoadingText.gameObject.SetActive(false);
		loader.OrangeUI.gameObject.SetActive(false);
		menu.BlackScreen = Ui("Black Screen", canvas, typeof(Image));
		menu.BlackScreen.GetComponent<Image>().color = new Color(0, 0, 0, 0);
		// Sibling index 0 puts the black screen first among the canvas children, so it comes first
		// in draw order, behind later siblings.
		menu.BlackScreen.transform.SetSiblingIndex(0);

		// A second root canvas with its own AudioSource, which becomes the ChapterUnlocked
		// component's Source.
		var chapterCanvas = Ui("Chapter Unlocked", null, typeof(AudioSource));
		var chapter = Clips(chapterCanvas.AddComponent<ChapterUnlocked>());
		chapter.HeaderText = Label("Header Text", chapterCanvas, "CHAPTER UNLOCKED").gameObject;
		chapter.TapToSkipText = Label("Tap To Skip Text", chapterCanvas, "Tap to skip").gameObject;
		chapter.Effect = Effect("Effect", chapterCanvas).GetComponent<ParticleSystem>();
		chapter.ConfLeft = Effect("Confetti Left", chapterCanvas).GetComponent<ParticleSystem>();
		chapter.ConfRight = Effect("Confetti Right", chapterCanvas).GetComponent<ParticleSystem>();
		chapter.Source = chapterCanvas.GetComponent<AudioSource>();
		chapter.Orange = new GameObject("Chapter Orange", typeof(Rigidbody), typeof(Renderer));
		// FreezePosition covers X, Y and Z, so every physics step zeroes this orange's velocity on
		// all axes.
		chapter.Orange.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
		chapter.Orange.SetActive(false);
		chapter.LevelsMenuCanvas = canvas;
		chapter.ChapterUnlockedCanvas = chapterCanvas;
		chapter.SoundManager = sound.gameObject;
	}

	static void GameOverScene()
	{
		var over = new GameObject("Game Over", typeof(AudioSource)).AddComponent<GameOver>();
		// The game-over AudioSource starts disabled.
		over.GetComponent<AudioSource>().enabled = false;
		over.GameOverText = Label("Game Over Text", Ui("Canvas", null), "GAME OVER").gameObject;
	}

	// ---- a level ----

	static void Level(int index)
	{
		// The name "Orange" is what EndOfLevel's trigger check and Program.Screen look for.
		var orange = new GameObject("Orange", typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(BallBehaviour), typeof(AndroidMotion));
		orange.transform.position = new Vector3(0, 0.5f, 0);
		orange.GetComponent<BallBehaviour>().LocalMaxSpeed = 16;
		orange.GetComponent<AndroidMotion>().enabled = false;
		// The MainCamera tag is what Camera.main searches for.
		var camera = new GameObject("Main Camera", typeof(Camera), typeof(SmoothFollow)) { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 5.5f, -10);
		camera.GetComponent<SmoothFollow>().target = orange.transform;
		var manager = new GameObject("Game Manager", typeof(GameFunctions), typeof(GamePlayButtons));
		// True only for scenes 8 and 13, which are levels 5 and 10, the last levels of the first
		// two five-level chapters. EndOfLevel reads the flag when a new level unlocks.
		manager.GetComponent<GameFunctions>().ShowUnlockedChapterScreen = index == 8 || index == 13;
		var game = manager.GetComponent<GamePlayButtons>();
		new GameObject("Object Pool", typeof(ObjectPool));
		var sound = new GameObject("Sound Manager", typeof(AudioSource), typeof(AudioSource));
		Clips(sound.AddComponent<SoundManager>());
		var waterfall = Thing("Waterfall", -8, 60, Vector3.one, false, typeof(AudioSource));
		waterfall.tag = "Waterfall";

		var hud = Ui("HUD", null);
		var bottom = Ui("Bottom Panel", hud);
		Ui("Orange Icon", bottom, typeof(Image));
		foreach (var name in new[] { "Orange Num", "Coin Num", "Ring Num", "Star Num", "Points Num" }) Label(name, bottom, "");
		// The Pause and Play icons both call the same Pause handler.
		Btn("Pause Icon", hud, game.Pause);
		Btn("Play Icon", hud, game.Pause);
		// The steering buttons get no click listeners.
		Btn("Left Btn", hud);
		Btn("Right Btn", hud);
		var message = Label("Screen Message", hud, "").gameObject;
		Label("Shadow", message, "");
		// A zero scale keeps the screen message collapsed at start.
		message.transform.localScale = Vector3.zero;

		var black = Ui("Black Screen", hud, typeof(Image));
		black.GetComponent<Image>().color = Color.black;

		var pause = Ui("Pause Menu", hud, typeof(DropPauseMenu));
		pause.GetComponent<DropPauseMenu>().enabled = false;
		var motion = Btn("Motion", pause);
		motion.GetComponent<Button>().onClick.AddListener(() => game.ChangeMotionType(motion.GetComponent<RectTransform>()));
		Btn("Music Btn", pause, game.MusicToggle);
		Btn("Sounds Btn", pause, game.SFXToggle);
		Btn("Restart", pause, game.RestartLevel);
		Btn("Exit", pause, game.ExitLevel);
		Btn("Full Version", pause, game.LinkToFullVersion);
		var confirm = Ui("Confirmation Window", hud);
		Label("Question", confirm, "Are you sure?");
		Btn("Yes", confirm, game.YesBtn);
		Btn("No", confirm, game.NoBtn);
		// The reward panel starts 2000 units up.
		var reward = Place(Ui("Reward Panel", hud), 0, 2000);
		Label("Continue Text", reward, "Continue?");
		Btn("Watch Video", reward, game.WatchRewardedVideo);
		Btn("Restart Level", reward, game.RestartLevelReward);
		Btn("Give Up", reward, game.GameOver);

		var end = Ui("End Level Menu", hud);
		Label("Congratulations Text", end, "CONGRATULATIONS");
		Ui("Rings", end, typeof(Image));
		foreach (var name in new[] { "Rings Num", "Stars Num", "Final Points", "Bonus Points", "Goal Result" }) Label(name, end, "");
		Place(Ui("Gold Ring", end, typeof(Image)), -200, 0);
		Place(Ui("Star Medallion", end, typeof(Image)), 200, 0);
		Effect("SU Pickup Large", end);
		Effect("SU Pickup Large A", end);
		// Each end-level button passes a coroutine name as a string to EndLevelTransition.
		Btn("Next Level", end, () => game.EndLevelTransition("NextLevel"));
		Btn("Retry", end, () => game.EndLevelTransition("RetryCoroutine"));
		Btn("Menu", end, () => game.EndLevelTransition("BackToMenuCoroutine"));

		var tutorial = Ui("How To Play", hud).AddComponent<HowToPlay>();
		tutorial.SoundManager = sound;
		Label("How To Play Text", tutorial.gameObject, "Steer with the side buttons or by tilting; pick up rings and stars; avoid the traps.");
		Btn("Continue", tutorial.gameObject, tutorial.ContinueBtn);

		// The track is built after the HUD and managers.
		Track(index);
	}

	static void Track(int index)
	{
		// Wide triggers span 20 units in x, which covers both side lanes at x = -4 and x = 4.
		var wide = new Vector3(20, 4, 1);
		var hazard = new Vector3(3, 2, 2);
		// Coins sit at z 10 to 28 and the 10 rings at z 32 to 68. With the two stars below, they
		// match EndOfLevel's bonuses for 10 rings and 2 stars.
		for (int i = 0; i < 10; i++) Thing("Coin", 0, 10 + 2 * i, Vector3.one, true, typeof(Coin));
		for (int i = 0; i < 10; i++) Thing("Ring", 0, 32 + 4 * i, Vector3.one, true, typeof(GetRing));
		Thing("Star", 0, 72, Vector3.one, true, typeof(GetStar));
		Thing("Star", 0, 76, Vector3.one, true, typeof(GetStar));
		var box = Thing("Mystery Box", 0, 82, Vector3.one, true, typeof(Box));
		Effect("Box Sparkle").transform.parent = box.transform;
		Thing("Jump", 0, 88, wide, true, typeof(Jump));
		// Only Top sets a DownhillSpeed (24); Bottom keeps its default.
		Thing("Top", 0, 94, wide, true, typeof(Downhill)).GetComponent<Downhill>().DownhillSpeed = 24;
		Thing("Bottom", 0, 110, wide, true, typeof(Downhill));
		Thing("Rainbow", 0, 120, wide, true, typeof(CheckPoint));
		var bridge = Thing("Moving Bridge", 0, 130, new Vector3(4, 0.5f, 4), false, typeof(Moving_Bridge)).GetComponent<Moving_Bridge>();
		bridge.up_border = 1;
		bridge.down_border = -1;
		var bridgeX = Thing("Moving Bridge X", 0, 136, new Vector3(4, 0.5f, 4), false, typeof(Moving_Bridge_x)).GetComponent<Moving_Bridge_x>();
		(bridgeX.LeftBorder, bridgeX.RightBorder, bridgeX.Speed) = (-3, 3, 0.05f);
		var plank = Thing("Rotating Plank", 0, 142, new Vector3(6, 0.5f, 1), false, typeof(RotatingPlank)).GetComponent<RotatingPlank>();
		(plank.RotateTo, plank.RotateTime) = (30, 2);
		// The skybox sits far behind the start, at z -500.
		Thing("Skybox", 0, -500, Vector3.one, false, typeof(RotatingSkybox)).GetComponent<RotatingSkybox>().RotationSpeed = 2;

		// One hazard every HazardGap along z, on the left (-Lane) and right (+Lane) lanes in turn.
		int slot = 0;
		// at keeps the position of the last hazard placed, and the lines after each Next call read
		// it to set borders and offsets.
		var at = Vector3.zero;
		GameObject Next(string name, params Type[] types)
		{
			// Post-increment uses the old slot in z: slot 0 goes to (-4, 150), slot 1 to (4, 162)
			// and slot 2 to (-4, 174).
			at = new Vector3(slot % 2 == 0 ? -Lane : Lane, 0.5f, HazardStart + HazardGap * slot++);
			return Thing(name, at.x, at.z, hazard, true, types);
		}

		Next("BearTrap", typeof(Animation), typeof(BearTrap));
		Next("Bomb", typeof(Bomb));
		var traps = new[] { ("DT_01", typeof(DT_01), "Blade Horizontal"), ("DT_02", typeof(DT_02), "SpikesCol"), ("DT_03", typeof(DT_03), "Blade Horizontal"),
			("DT_04", typeof(DT_04), "Blade X"), ("DT_05", typeof(DT_05), "Blade X"), ("DT_06", typeof(DT_06), "SpikesCol"),
			("DT_07", typeof(DT_07), "Blade Horizontal"), ("DT_08", typeof(DT_08), "Blade Y") };
		foreach (var (name, type, blade) in traps)
		{
			var trap = Next(name, typeof(Animation), type);
			// DT_06 gets a separate root "Spikes" object, tagged "spikes", placed at the trap's
			// spot to hold its killer; the other traps hold their own killer.
			var holder = type == typeof(DT_06) ? new GameObject("Spikes", typeof(Animation)) { tag = "spikes" } : trap;
			holder.transform.position = at;
			Killer(blade, holder, hazard);
		}
		var enemyX = Next("EnemyX", typeof(EnemyX)).GetComponent<EnemyX>();
		(enemyX.LeftBorder, enemyX.RightBorder, enemyX.StartinPos, enemyX.speed, enemyX.RotationSpeed) = (at.x - 1, at.x + 1, at.x, 0.02f, 90);
		var enemyXZ = Next("EnemyXZ", typeof(EnemyXZ)).GetComponent<EnemyXZ>();
		(enemyXZ.LeftBorder, enemyXZ.RightBorder, enemyXZ.StartingPosX, enemyXZ.speed, enemyXZ.RotationSpeed) = (at.x - 1, at.x + 1, at.x, 0.02f, 90);
		var enemyZ = Next("EnemyZ", typeof(EnemyZ)).GetComponent<EnemyZ>();
		(enemyZ.startin_pos, enemyZ.front_border, enemyZ.back_border, enemyZ.Speed, enemyZ.RotationSpeed) = (at.z, at.z - 2, at.z + 2, 0.05f, 90);
		var sawZ = Next("SawZ", typeof(SawZ)).GetComponent<SawZ>();
		(sawZ.StartingPosition, sawZ.BackBorder, sawZ.FrontBorder, sawZ.Speed, sawZ.RotationSpeed, sawZ.CutAxis) = (at.x, at.x - 1, at.x + 1, 0.02f, 10, "X");
		var spikeBall = Next("SpikeBallX", typeof(SpikeBallX)).GetComponent<SpikeBallX>();
		(spikeBall.LeftBorder, spikeBall.RightBorder, spikeBall.StartinPos, spikeBall.speed, spikeBall.RotationSpeed) = (at.x - 1, at.x + 1, at.x, 0.02f, 90);
		Next("SpikeCylinder", typeof(SpikeCylinder)).GetComponent<SpikeCylinder>().RotationSpeed = 90;
		var cylinder = Next("SpikeCylinderZ", typeof(SpikeCylinderZ));
		// This cylinder's own collider is solid; the SpikesCol child added below is its trigger.
		cylinder.GetComponent<Collider>().isTrigger = false;
		var roller = cylinder.GetComponent<SpikeCylinderZ>();
		(roller.StartinPos, roller.FrontBorder, roller.BackBorder, roller.Speed) = (at.z, at.z - 2, at.z + 2, 0.05f);
		Killer("SpikesCol", cylinder, hazard);
		// The incoming enemy and the saws travel down their lane, so they come last.
		var enemy = Next("Enemy Incoming", typeof(EnemyIncoming));
		// The enemy starts 40 units further along z than its slot, and the wide trigger at the
		// slot's z sets it off.
		enemy.transform.position = at + new Vector3(0, 0, 40);
		var fire = Thing("Enemy Incoming Trigger", 0, at.z, wide, true, typeof(EnemyIncomingTrigger)).GetComponent<EnemyIncomingTrigger>();
		(fire.IncomingEnemy, fire.IncomingTrigger, fire.Speed, fire.RotationSpeed) = (enemy, fire.gameObject, 0.3f, 180);
		// Only scenes 14 to 18, which are levels 11 to 15, get a saw launcher, placed 30 units
		// past its slot.
		if (index >= 14)
		{
			var launcher = Next("Saw Launcher");
			launcher.transform.position = at + new Vector3(0, 0, 30);
			(launcher.GetComponent<Collider>().isTrigger, launcher.GetComponent<Collider>().size) = (false, new Vector3(3, 1, 1));
			var trigger = Thing("SawLauncherTrigger", 0, at.z, wide, true, typeof(SawLauncherTrigger));
			trigger.transform.parent = launcher.transform;
			// After parenting, the trigger's world position is set back to the slot's z in the
			// middle of the track.
			trigger.transform.position = new Vector3(0, 0.5f, at.z);
			(trigger.GetComponent<SawLauncherTrigger>().LaunchTimeStep, trigger.GetComponent<SawLauncherTrigger>().SawSpeed) = (0.5f, 0.3f);
		}
		// Without a launcher the last slot is 17, at z = 150 + 12*17 = 354, so the finish sits at
		// 402. With a launcher the last slot is 18, and the finish sits at 414.
		Thing("Ending Line", 0, at.z + 48, wide, true, typeof(EndOfLevel));
	}

	/// <summary>A DeathTrap trigger at its holder's place; its name picks the cut or the shatter.</summary>
	static void Killer(string name, GameObject holder, Vector3 size)
	{
		// The killer is made at the origin and then zeroed in local space under its holder, so it
		// ends up exactly on the holder.
		var killer = Thing(name, 0, 0, size, true, typeof(Animation), typeof(DeathTrap));
		killer.transform.parent = holder.transform;
		killer.transform.localPosition = Vector3.zero;
	}
}
