/*
 * Builds every scene of the game in code and registers it with Loop by build index, so Loop.Load
 * can rebuild a scene by running its builder. Register must run before the first Loop.Load, and it
 * also sets the layer numbers that Course reads back. Each builder makes GameObjects through Make,
 * Button and Box, then attaches scripts with the generic Add, which uses reflection to fill each
 * script's public fields from parts whose names match the field names. Menus are laid out by
 * Slots. Every level uses the single Course builder, which reads the scene name that Loop.Load
 * sets before it calls the builder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The game's scenes, built in code the way the engine would load them. Missing art is a blank SpriteRenderer,
// and sounds are empty AudioClips.
public static class Scenes {
	/// <summary>
	/// Spelled numbers for object names such as StageTwo or LevelTen; index i gives the word for i
	/// + 1, so no caller may pass a count above ten.
	/// </summary>
	public static readonly string[] Words = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten" };

	public static void Register() {
		// Course reads these numbers back through LayerMask.NameToLayer, so the Ground mask it
		// builds is 1 << 8 = 256.
		LayerMask.layers["Ground"] = 8;
		LayerMask.layers["Player"] = 9;
		Add(0, "MainMenu", MainMenu);
		// Because lockedFrom is 1, StageOne gets no placeholder and is not handed to the script.
		// With indicators on, the parts run Indicator1, StageTwo, StageTwoLocked, Indicator2, and
		// so on.
		Add(1, "Stages", () => Add<LevelUnlockSystem>(Make("LevelUnlockSystem", null, 0, 0, seen: false),
			Slots(5, i => "Stage" + Words[i], i => "Stage" + Words[i], 1, true).ToArray()));
		Add(2, "StageOne", () => LevelMenu<StageOneLevels>(10));
		// Maps each level number to its build index, so S1Level1 is index 3 and S1Level2 is index
		// 8; stage one fills indices 2 to 12.
		int[] stageOne = { 3, 8, 4, 10, 12, 5, 9, 6, 11, 7 };
		for (int level = 1; level <= 10; level++) Add(stageOne[level - 1], "S1Level" + level, Course);
		Add(13, "StageTwo", () => LevelMenu<StageTwoLevels>(5));
		Add(19, "StageThree", () => LevelMenu<StageThreeLevels>(5));
		Add(25, "StageFour", () => LevelMenu<StageFourLevels>(5));
		Add(31, "StageFive", () => LevelMenu<StageFiveLevels>(5));
		// Each later stage takes six consecutive indices: its menu, then its five levels. For
		// example, stage 3 level 2 is 13 + 6 + 2 = 21, and stage 5 level 5 is 36.
		for (int stage = 2; stage <= 5; stage++)
			for (int level = 1; level <= 5; level++) Add(13 + 6 * (stage - 2) + level, $"S{stage}Level{level}", Course);
		// The button names here (Level1) differ from the tags (LevelOne), and lockedFrom is 0, so
		// every button gets a placeholder.
		Add(37, "ExtraLevels", () => Add<ExtraLevelUnlock>(Make("ExtraLevelUnlock", null, 0, 0, seen: false),
			Slots(5, i => "Level" + (i + 1), i => "Level" + Words[i], 0, true).ToArray()));
		for (int level = 1; level <= 5; level++) Add(37 + level, "ELevel" + level, Course);
		Add(43, "Controls", Course);
	}

	/// <summary>
	/// Registering an index a second time replaces its earlier entry. Every load first prints the
	/// index and the name.
	/// </summary>
	static void Add(int index, string name, System.Action build) =>
		Loop.Scenes[index] = (name, () => { System.Console.WriteLine($"scene {index} {name}"); build(); });

	// An object at x, y, z from its parent (or from the origin); one that would be seen gets a blank sprite.
	static GameObject Make(string name, GameObject parent, float x, float y, float z = 0, bool seen = true, bool on = true, string tag = "Untagged") {
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		// The parent is set first, so x, y and z are an offset from the parent's world position,
		// and the child follows the parent afterwards.
		g.transform.position = (parent == null ? new Vector3() : parent.transform.position) + new Vector3(x, y, z);
		if (seen) g.AddComponent<SpriteRenderer>();
		// Make is called while a scene builds, when Loop.Switch returns at once, so this only sets
		// the flag; Loop.Load wakes the scripts of active objects afterwards.
		g.SetActive(on);
		return g;
	}

	// Something to click: the scripts cast 3D rays at it.
	static GameObject Button(string name, GameObject parent, float x, float y, float z, string tag) {
		var button = Make(name, parent, x, y, z, tag: tag);
		button.AddComponent<Collider>();
		return button;
	}

	/// <summary>
	/// Returns the object rather than the collider, so callers can chain .layer or pass the result
	/// on as a part.
	/// </summary>
	static GameObject Box(GameObject g, float width, float height, bool trigger) {
		var box = g.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return g;
	}

	static GameObject MainCamera(GameObject parent, float x, float y) {
		// The camera sits 10 units behind its anchor, and clicks cast rays along +z from it, so a
		// button must lie in front of the camera to be hit.
		var eye = Make("MainCamera", parent, x, y, -10, seen: false, tag: "MainCamera");
		eye.AddComponent<Camera>();
		return eye;
	}

	// Adds script T and sets each of T's public fields named after a part (ignoring case) to that part, or to its
	// transform; AudioClip fields get a blank clip, and a script that keeps an AudioSource gets one beside it.
	static T Add<T>(GameObject g, params GameObject[] parts) where T : MonoBehaviour, new() {
		var script = g.AddComponent<T>();
		foreach (var part in parts) {
			// First throws if the script has no public field with the part's name, so every part
			// name must match a field (case aside).
			var field = typeof(T).GetFields().First(f => string.Equals(f.Name, part.name, System.StringComparison.OrdinalIgnoreCase));
			// A field of any type other than Transform must accept a GameObject, or SetValue
			// throws.
			field.SetValue(script, field.FieldType == typeof(Transform) ? part.transform : part);
		}
		// This pass also covers non-public fields, and it runs after the parts are wired, so every
		// AudioClip field ends up holding a blank clip.
		foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
			// Only one AudioSource is added, however many AudioSource fields the script has.
			if (field.FieldType == typeof(AudioSource) && g.GetComponent<AudioSource>() == null) g.AddComponent<AudioSource>();
		}
		return script;
	}

	static void MainMenu() {
		var eye = MainCamera(null, -75, 0);
		eye.AddComponent<MainMenuCamera>();
		// The buttons are children of the camera placed 10 units ahead of it, so they sit at world
		// z 0 and move with the camera.
		Button("levels", eye, -4, 0, 10, "levels");
		Button("ExtraLevels", eye, 0, 0, 10, "ExtraLevels");
		Button("Controls", eye, 4, 0, 10, "Controls");
		Add<MainMenuScript>(Make("MainMenuScript", null, 0, 0, seen: false));
		Make("ApplicationQuit", null, 0, 0, seen: false).AddComponent<ApplicationQuit>();
		var music = Make("Music", null, 0, 0, seen: false);
		music.AddComponent<MyUnitySingleton>();
		music.AddComponent<AudioSource>();
	}

	// A menu screen: buttons in rows of five, each from lockedFrom on with its locked placeholder on the same spot and,
	// when asked, an indicator (off) above it; then Back and the camera. Returns the parts that the menu script holds.
	static List<GameObject> Slots(int count, System.Func<int, string> name, System.Func<int, string> tag, int lockedFrom, bool indicators) {
		var parts = new List<GameObject>();
		for (int i = 0; i < count; i++) {
			// Columns fall at x -8, -4, 0, 4 and 8, and rows drop by 3. For example, i = 7 lands
			// at x 0, y -1.
			float x = -8 + i % 5 * 4, y = 2 - i / 5 * 3;
			var button = Button(name(i), null, x, y, 0, tag(i));
			// Buttons before lockedFrom are not returned, so the script gets neither those buttons
			// nor any placeholder for them.
			if (i >= lockedFrom) parts.AddRange(new[] { button, Make(button.name + "Locked", null, x, y) });
			if (indicators) parts.Add(Make("Indicator" + (i + 1), null, x, y + 1, on: false));
		}
		// Back and the camera are not returned, so the menu script's fields never hold them.
		Button("Back", null, 0, -4, 0, "Back");
		MainCamera(null, 0, 0);
		return parts;
	}

	/// <summary>
	/// The holder object is named after the script type; the menu has no indicators and leaves
	/// LevelOne unlocked.
	/// </summary>
	static void LevelMenu<T>(int count) where T : MonoBehaviour, new() =>
		Add<T>(Make(typeof(T).Name, null, 0, 0, seen: false), Slots(count, i => "Level" + Words[i], i => "Level" + Words[i], 1, false).ToArray());

	static GameObject Orb(string name, GameObject parent, float x, float y, bool on) {
		var orb = Box(Make(name, parent, x, y, on: on), 1, 1, true);
		// The script is disabled before it has woken, so its object gets Awake on load but no
		// OnEnable.
		Add<EnergyOrbCollision>(orb).enabled = false;
		orb.AddComponent<EnergyOrbVisible>();
		return orb;
	}

	// Every level is one course: the player runs right past an energy orb, an enemy, a connector, a laser trap and a
	// turret to the EndLevel trigger. The camera and the controls ride along with the player.
	static void Course() {
		string level = Application.loadedLevelName;
		// The ledge is centred at x 90 and is 240 wide, spanning -30 to 210 with its top at y 0.
		// The player's box, centred at y 0.5 with height 1, starts resting on it.
		Box(Make("Ledge", null, 90, -0.5f, tag: "Ledge"), 240, 1, false).layer = LayerMask.NameToLayer("Ground");
		var player = Box(Make("Player", null, 0, 0.5f, tag: "Player"), 1, 1, false);
		player.layer = LayerMask.NameToLayer("Player");
		// With gravityScale 2, the player falls at 2 × 9.81 = 19.62 units per second squared under
		// the stub physics.
		player.AddComponent<Rigidbody2D>().gravityScale = 2;
		var barrel = Make("barrel", player, 0.6f, 0, seen: false);
		var flash = Make("MuzzleFlash", barrel, 0.3f, 0, on: false);
		flash.AddComponent<ObjectDestroy>().wait = 0.05f;
		var parts = new[] { Make("groundCheck", player, 0, -0.5f, seen: false), Make("engine", player, -0.6f, 0),
			Make("jumpEngine", player, 0, -0.6f), Make("HoverEffect", player, 0, -0.6f, on: false), Make("BoostAnimation", player, -0.8f, 0, on: false) };
		var explosion = Make("Explosion", player, 0, 0, on: false);

		var eye = MainCamera(player, 6, 2.5f);
		var clamp = eye.AddComponent<CameraClamp>();
		clamp.yPos = 3;
		clamp.zPos = -10;
		// Each button's name fills a field on Col, while its tag (EXO_Boost for boost, for
		// example) is what a click by tag finds.
		var controls = new[] { Button("jump", eye, -7, -3.5f, 5, "jump"), Button("boost", eye, -5, -3.5f, 5, "EXO_Boost"),
			Button("hoverOn", eye, 3, -3.5f, 5, "EXO_Hover"), Button("hoverOff", eye, 5, -3.5f, 5, "EXO_HoverOff"), Button("shoot", eye, 7, -3.5f, 5, "shoot") };
		var frame = Make("buttonFrame", eye, 0, -3.5f, 6);
		var gameOver = Make("GameOver", eye, 0, 1, 5, on: false);
		Button("Restart", gameOver, -2, 0, 0, "Restart");
		Button("Main", gameOver, 2, 0, 0, "Main");
		Add<GameOverScript>(gameOver);
		var nextLevel = Make("NextLevel", eye, 0, 1, 5, on: false);
		Button("NextLevel", nextLevel, -2, 0, 0, "NextLevel");
		Button("Main", nextLevel, 2, 0, 0, "Main");
		Add<NextLevelScript>(nextLevel);
		var slider = Make("EnergySlider", eye, -6, 4, 5).AddComponent<UnityEngine.UI.Slider>();
		slider.value = 100;

		// 1 << 8 = 256 matches the Ledge's Ground layer, which is the mask the physics queries use
		// to filter colliders.
		Add<Player>(player, parts).whatsGround = 1 << LayerMask.NameToLayer("Ground");
		player.AddComponent<PlayerEnergy>().EnergySlider = slider;
		// Skip(1) leaves groundCheck out, so Col receives engine, jumpEngine, HoverEffect and
		// BoostAnimation with the other parts.
		Add<Col>(player, controls.Concat(parts.Skip(1)).Append(gameOver).Append(nextLevel).Append(explosion).Append(frame).ToArray()).flash = flash;
		if (level == "Controls") {
			Add<Tutorial>(player, Enumerable.Range(0, 7).Select(i => Make("tip" + Words[i], eye, 0, 2, 5, on: false)).ToArray());
			// The trigger zones sit at x 4, 8, …, 28, are ten units tall, and are each tagged with
			// their own name.
			for (int i = 0; i < 7; i++) Box(Make("Tip" + Words[i], null, 4 + 4 * i, 2, seen: false, tag: "Tip" + Words[i]), 1, 10, true);
		}
		Make("StageCheck", null, 0, 0, seen: false).AddComponent<StageCheck>();

		// The spark and the player's bullet start inactive and are given to scripts only through
		// their fields.
		var spark = Make("Spark", null, 0, 0, on: false);
		spark.AddComponent<ObjectDestroy>().wait = 0.2f;
		var laser = Box(Make("bullet", null, 0, 0, on: false, tag: "bullet"), 0.5f, 0.2f, true);
		laser.AddComponent<Rigidbody2D>().gravityScale = 0;
		laser.AddComponent<Destroy>();
		Add<laserCollision>(laser, spark);
		var shooter = Make("Shooting", null, 0, 0, seen: false);
		if (level.StartsWith("ELevel")) Add<ExtraLevelShoot>(shooter, barrel, laser, flash);
		else Add<ShootingScript>(shooter, barrel, laser, flash);

		Orb("EnergyOrb", null, 12, 0.5f, true);
		var enemy = Box(Make("Enemy", null, 40, 0.8f, tag: "Enemy"), 1, 1, true);
		var health = Add<EnemyHealth>(enemy, Orb("energyOrb", enemy, 0, 0, false), Make("jetPack", enemy, -0.3f, -0.4f), Make("Explosion", enemy, 0, 0, on: false));
		health.setHealth = 3;
		health.enabled = false;
		var hover = enemy.AddComponent<enemyHover>();
		hover.startYposition = 0.8f;
		hover.enabled = false;
		enemy.AddComponent<VisibleRendering>();

		var connector = Box(Make("wall", null, 60, 5, tag: "wall"), 1, 10, true);
		connector.AddComponent<ConnectorHealth>().enabled = false;
		connector.AddComponent<VisibleConnector>();

		var trap = Make("LaserTrap", null, 80, 3);
		// The sight runs from world y 0.2 to 6 at x 80, and the laser is tagged Enemy like the
		// other hazards.
		Add<LaserSight>(trap, Make("sightBegin", trap, 0, -2.8f, seen: false), Make("sightEnd", trap, 0, 3, seen: false),
			Make("Warning", trap, 0, 3.5f, on: false), Box(Make("Laser", trap, 0, 0, on: false, tag: "Enemy"), 0.2f, 6, true)).waitTime = 0.5f;

		var turret = Make("Turret", null, 110, 2.5f);
		var shot = Box(Make("bullet", null, 0, 0, on: false, tag: "Enemy"), 0.3f, 0.3f, true);
		// Kinematic, so the stub physics neither drops nor moves this shot.
		shot.AddComponent<Rigidbody2D>().isKinematic = true;
		shot.AddComponent<enemyBullet>();
		var turretFlash = Make("flash", turret, -0.9f, 0, on: false);
		turretFlash.AddComponent<ObjectDestroy>().wait = 0.05f;
		Add<EnemyShoot>(turret, Make("barrel", turret, -0.6f, 0, seen: false), shot, turretFlash,
			Make("beginSight", turret, -1, -2, seen: false), Make("endSight", turret, -15, -2, seen: false));

		// The trigger at x 130 spans y 0 to 10, past every hazard.
		Box(Make("EndLevel", null, 130, 5, seen: false, tag: "EndLevel"), 1, 10, true);
	}
}
