/*
 * Drives the game without a screen: each test loads a scene by its index with Loop.Load and feeds
 * it Play.Command strings such as click, wait, hold and key through Do. It then checks which named
 * objects are active, the loaded scene's name, the player's energy and the raw text of the saved
 * prefs file. The constructor points PlayerPrefs at a fresh temporary path before it resets the
 * loop and registers the scenes. Values a test saves with SetInt land in that file, and Dispose
 * removes it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a scene from play/'s table and plays it with the start's own commands.
public class GameTests : IDisposable {
	/// <summary>
	/// GetTempFileName creates the file, and the constructor deletes it at once, so each test
	/// starts with no saved values and Saved reads as empty until the first SetInt.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();

	public GameTests() {
		File.Delete(prefs);
		// This is set before anything calls SetInt, so saves go to this test's own file.
		PlayerPrefs.path = prefs;
		Loop.Reset();
		Scenes.Register();
	}

	public void Dispose() => File.Delete(prefs);

	static void Do(params string[] commands) {
		foreach (var command in commands) Play.Command(command);
	}

	static string Scene => Application.loadedLevelName;
	/// <summary>
	/// Only active objects count, so a button or screen that exists but is switched off reads as
	/// not shown; the result is null when nothing matches.
	/// </summary>
	static GameObject Find(string name) => Loop.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	static bool Shown(string name) => Find(name) != null;
	/// <summary>
	/// These three throw when no active Player is found, because Find then returns null.
	/// </summary>
	static PlayerEnergy Energy => Find("Player").GetComponent<PlayerEnergy>();
	static float X => Find("Player").transform.position.x;
	static float Y => Find("Player").transform.position.y;
	string Saved => File.Exists(prefs) ? File.ReadAllText(prefs) : "";

	/// <summary>
	/// Gives each click half a second of play before the caller checks the loaded scene.
	/// </summary>
	static void ClickAndLoad(string button) => Do("click " + button, "wait 0.5");

	[Fact]
	public void MainMenuLoadsItsScenesKeepsTheMusicThroughMenusAndQuits() {
		Loop.Load(0);
		var music = Find("Music");
		ClickAndLoad("levels");
		Assert.Equal("Stages", Scene);
		ClickAndLoad("Back");
		Assert.Equal("MainMenu", Scene);
		// Single also proves that loading the main menu again added no second Music object.
		Assert.Equal(music, Loop.Objects.Single(g => g.name == "Music"));
		ClickAndLoad("ExtraLevels");
		Assert.Equal("ExtraLevels", Scene);
		ClickAndLoad("Back");
		ClickAndLoad("Controls");
		Assert.Equal("Controls", Scene);
		Assert.True(music == null);
		Do("key Escape");
		Assert.True(Loop.quit);
	}

	[Fact]
	public void StagesOpenOnlyWithTheirExactSavedValue() {
		// Opening needs the exact value, not a minimum. UnlockedStageTwo at 2 leaves stage two
		// locked, since it opens on 1, as the next test sets. UnlockedStageThree at 2 opens stage
		// three and shows Indicator2.
		PlayerPrefs.SetInt("UnlockedStageTwo", 2);
		PlayerPrefs.SetInt("UnlockedStageThree", 2);
		Loop.Load(1);
		Assert.True(Shown("StageTwoLocked") && !Shown("StageTwo") && !Shown("Indicator1"));
		Assert.True(Shown("StageThree") && !Shown("StageThreeLocked") && Shown("Indicator2"));
		Assert.True(Shown("StageFourLocked") && Shown("StageFiveLocked") && !Shown("Indicator5"));
	}

	[Fact]
	public void StageButtonsLoadTheirMenusAndBackLoadsTheMainMenu() {
		// Each stage key holds the stage number less one. FinishedStageFive holds 5, which is what
		// shows Indicator5 on every load.
		foreach (var (key, value) in new[] { ("UnlockedStageTwo", 1), ("UnlockedStageThree", 2), ("UnlockedStageFour", 3), ("UnlockedStageFive", 4), ("FinishedStageFive", 5) })
			PlayerPrefs.SetInt(key, value);
		foreach (var stage in new[] { "StageOne", "StageTwo", "StageThree", "StageFour", "StageFive" }) {
			Loop.Load(1);
			Assert.True(Shown("Indicator5"));
			ClickAndLoad(stage);
			Assert.Equal(stage, Scene);
		}
		Loop.Load(1);
		ClickAndLoad("Back");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void ALevelOpensOnlyWhenItsKeyHoldsOneLessThanItsNumber() {
		// S1Level3 holds 2, one less than 3, so level three opens. S1Level4 holds 4 instead of 3,
		// so level four stays locked, and clicking its locked button leaves StageOne loaded.
		// LevelOne shows with no key at all.
		PlayerPrefs.SetInt("S1Level3", 2);
		PlayerPrefs.SetInt("S1Level4", 4);
		Loop.Load(2);
		Assert.True(Shown("LevelOne") && Shown("LevelThree") && !Shown("LevelThreeLocked"));
		Assert.True(Shown("LevelTwoLocked") && Shown("LevelFourLocked") && !Shown("LevelFour"));
		Do("click LevelFourLocked");
		Assert.Equal("StageOne", Scene);
	}

	[Fact]
	public void EachLevelButtonLoadsThatLevelAndBackLoadsTheStages() {
		// Each entry is the menu's scene index, its stage number and its level count. Every level
		// key from 2 up gets its number less one, so all levels open. Button names come from
		// Scenes.Words, where index 0 serves level 1.
		var menus = new[] { (2, 1, 10), (13, 2, 5), (19, 3, 5), (25, 4, 5), (31, 5, 5) };
		foreach (var (menu, stage, count) in menus)
			for (int level = 2; level <= count; level++) PlayerPrefs.SetInt($"S{stage}Level{level}", level - 1);
		foreach (var (menu, stage, count) in menus) {
			for (int level = 1; level <= count; level++) {
				Loop.Load(menu);
				ClickAndLoad("Level" + Scenes.Words[level - 1]);
				Assert.Equal($"S{stage}Level{level}", Scene);
			}
			Loop.Load(menu);
			ClickAndLoad("Back");
			Assert.Equal("Stages", Scene);
		}
	}

	[Fact]
	public void ExtraMenuOpensLevelsFromExtraKeysMarksCompletedOnesAndLoadsThem() {
		// ExtraTwo at 1 opens Level2, while ExtraThree at 2 leaves Level3 locked, so these keys
		// open only on 1. TwoComplete marks level two with Indicator2, and with no key level one
		// stays locked and unmarked.
		PlayerPrefs.SetInt("ExtraTwo", 1);
		PlayerPrefs.SetInt("ExtraThree", 2);
		PlayerPrefs.SetInt("TwoComplete", 1);
		Loop.Load(37);
		Assert.True(Shown("Level1Locked") && Shown("Level2") && Shown("Level3Locked") && Shown("Indicator2") && !Shown("Indicator1"));
		ClickAndLoad("Level2");
		Assert.Equal("ELevel2", Scene);
		foreach (var key in new[] { "ExtraOne", "ExtraThree", "ExtraFour", "ExtraFive" }) PlayerPrefs.SetInt(key, 1);
		for (int level = 1; level <= 5; level++) {
			Loop.Load(37);
			ClickAndLoad("Level" + level);
			Assert.Equal("ELevel" + level, Scene);
		}
		Loop.Load(37);
		ClickAndLoad("Back");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void ThePlayerRunsForwardAndJumpsTwiceAtFiveEnergyEach() {
		Loop.Load(3);
		Do("wait 0.5");
		// Half a second of running carries the player to about x = 6.
		Assert.InRange(X, 5.5f, 6.5f);
		Do("click jump", "wait 0.1");
		// Energy starts at 100 and each jump takes 5.
		Assert.Equal(95, Energy.Energy);
		Assert.True(Y > 1);
		// The third click, 0.2 seconds into the flight, takes no energy: only two jumps count per
		// flight.
		Do("click jump", "wait 0.1", "click jump");
		Assert.Equal(90, Energy.Energy);
		Assert.Equal(90, Energy.EnergySlider.value);
	}

	[Fact]
	public void HoverHoldsTheHeightOncePerFlightAndHoverOffEndsIt() {
		Loop.Load(3);
		// The jump takes 5 and the hover 25, which brings 100 down to 70.
		Do("click jump", "wait 0.2", "click hoverOn");
		Assert.Equal(70, Energy.Energy);
		float height = Y;
		// For 2.4 seconds the height stays equal to three decimals; a second later the player is
		// below it.
		Do("wait 2.4");
		Assert.Equal(height, Y, 3);
		Do("wait 1");
		Assert.True(Y < height);
		// A second hoverOn in the same flight takes no energy.
		Do("click hoverOn");
		Assert.Equal(70, Energy.Energy);
		Loop.Load(3);
		Do("click jump", "wait 0.2", "click hoverOn", "wait 0.2", "click hoverOff", "wait 0.8");
		Assert.True(Y < height);
		// Landing on a step ends the hover; a new hover in the next flight lasts its full time.
		Loop.Load(3);
		Do("click jump", "wait 0.2", "click hoverOn");
		// A ground step 240 wide, placed one unit under the hovering player, so the player lands
		// on it, jumps again and hovers anew.
		var step = new GameObject("Step") { layer = LayerMask.NameToLayer("Ground") }.AddComponent<Collider2D>();
		step.size = new Vector2(240, 1);
		step.transform.position = new Vector3(X, Y - 1, 0);
		Do("wait 0.1", "click jump", "wait 0.2", "click hoverOn");
		height = Y;
		// Here 2.6 seconds pass with no drop, longer than the 2.4 checked above, because the
		// landing ended the first hover.
		Do("wait 2.6");
		Assert.Equal(height, Y, 3);
	}

	[Fact]
	public void BoostWorksOnTheGroundOnlyAndComesBackAfterItsCharge() {
		Loop.Load(3);
		// On the ground a boost takes 5 energy and sets the horizontal speed to 11.
		Do("click boost");
		Assert.Equal(95, Energy.Energy);
		Assert.True(Shown("BoostAnimation"));
		Assert.Equal(11, Find("Player").GetComponent<Rigidbody2D>().velocity.x);
		// A second click during the charge takes nothing: 95 plus an orb's hundred (see the orb
		// test) makes 195.
		Do("click boost", "wait 0.9");
		Assert.Equal(195, Energy.Energy);
		Do("wait 0.1");
		Assert.False(Shown("BoostAnimation"));
		// After a second in all, the animation is gone and a boost costs 5 again.
		Do("click boost");
		Assert.Equal(190, Energy.Energy);
		Loop.Load(3);
		// In the air a boost takes nothing; the 95 is just the jump.
		Do("click jump", "wait 0.1", "click boost");
		Assert.Equal(95, Energy.Energy);
	}

	/// <summary>
	/// Counts the player's lasers, which are tagged bullet. Turret shots are named bullet but
	/// tagged Enemy, so they are left out.
	/// </summary>
	static int Lasers => Loop.Objects.Count(g => g.tag == "bullet" && g.activeInHierarchy);

	[Fact]
	public void HoldingShootFiresEveryFifteenHundredthsForTwoEnergy() {
		Loop.Load(3);
		// Half a second of holding fires three lasers at 2 energy each: 100 - 6 = 94.
		Do("hold shoot 0.5");
		Assert.Equal(94, Energy.Energy);
		Assert.Equal(3, Lasers);
	}

	[Fact]
	public void LasersKillTheEnemyAndBreakTheConnectorAndHitsShowASpark() {
		Loop.Load(3);
		// After 2.3 seconds of fire a hit shows a spark. After 0.7 more the enemy is dead, leaving
		// an explosion and an energy orb and no jetPack.
		Do("hold shoot 2.3");
		Assert.True(Shown("Spark"));
		Do("hold shoot 0.7");
		Assert.True(Shown("Explosion") && Shown("energyOrb") && !Shown("jetPack"));
		Assert.True(Shown("wall"));
		Do("hold shoot 1.6");
		Assert.False(Shown("wall"));
		// After 4.6 seconds of fire at most six lasers are still active, so fired lasers do not
		// pile up.
		Assert.True(Lasers <= 6);
	}

	[Fact]
	public void InAnExtraLevelEachClickFiresOneLaser() {
		Loop.Load(38);
		// Holding fires only once and the click fires once more: two lasers for 4 energy.
		Do("hold shoot 0.5");
		Do("click shoot");
		Assert.Equal(96, Energy.Energy);
		Assert.Equal(2, Lasers);
	}

	[Fact]
	public void AnOrbAddsAHundredEnergyIsBroughtBackToAHundredAndNoEnergyEndsTheRun() {
		Loop.Load(3);
		// By 1.2 seconds an orb has raised 100 to 200, and by 5.1 seconds energy is back at 100.
		Do("wait 1.2");
		Assert.Equal(200, Energy.Energy);
		Assert.Equal(200, Energy.EnergySlider.value);
		Do("wait 3.9");
		Assert.Equal(100, Energy.Energy);
		Loop.Load(3);
		Do("wait 0.1");
		// Taking the last 100 directly is enough for GameOver to show 0.1 seconds later.
		Energy.EnergyDecrease(100);
		Do("wait 0.1");
		Assert.True(Shown("GameOver"));
	}

	[Fact]
	public void CrashingShowsGameOverAndRestartAndMainGoWhereTheLevelBelongs() {
		// Each entry is a scene index, the name Restart should reload and the menu Main should
		// load. The Controls scene at 43 goes back to MainMenu.
		var levels = new[] { (8, "S1Level2", "StageOne"), (16, "S2Level3", "StageTwo"), (20, "S3Level1", "StageThree"), (27, "S4Level2", "StageFour"),
			(36, "S5Level5", "StageFive"), (39, "ELevel2", "ExtraLevels"), (43, "Controls", "MainMenu") };
		foreach (var (index, level, menu) in levels) {
			Loop.Load(index);
			// With no input the player crashes within 4 seconds. The play buttons and their frame
			// are hidden while GameOver shows.
			Do("wait 4");
			Assert.True(Shown("GameOver") && Shown("Explosion"));
			Assert.False(Shown("shoot") || Shown("jump") || Shown("boost") || Shown("buttonFrame"));
			Do("click Restart");
			Assert.Equal(level, Scene);
			Assert.False(Shown("GameOver"));
			// The restarted scene is left to crash again before Main is clicked.
			Do("wait 4", "click Main");
			Assert.Equal(menu, Scene);
		}
	}

	[Fact]
	public void ReachingTheEndShowsNextLevelSavesTheNextKeyAndNextLoadsIt() {
		Loop.Load(8);
		// Firing and then waiting reaches the level's end. The saved S1Level3 holds 2, one less
		// than 3, which is the value the level menu opens on.
		Do("hold shoot 8", "wait 8");
		Assert.True(Shown("NextLevel") && !Shown("GameOver"));
		Assert.Contains("S1Level3=2", Saved);
		Do("click NextLevel");
		Assert.Equal("S1Level3", Scene);
		Loop.Load(8);
		Do("hold shoot 8", "wait 8", "click Main");
		Assert.Equal("StageOne", Scene);
	}

	[Fact]
	public void TheLastLevelOfAStageOpensTheNextStageAndItsExtraLevel() {
		// Each entry is a stage's last level, with the stage key and the extra key that finishing
		// it must save. NextLevel then loads the Stages menu rather than a level.
		foreach (var (index, stageKey, extraKey) in new[] { (7, "UnlockedStageTwo=1", "ExtraOne=1"), (18, "UnlockedStageThree=2", "ExtraTwo=1"), (36, "FinishedStageFive=5", "ExtraFive=1") }) {
			Loop.Load(index);
			Do("hold shoot 8", "wait 8");
			Assert.Contains(stageKey, Saved);
			Assert.Contains(extraKey, Saved);
			Do("click NextLevel");
			Assert.Equal("Stages", Scene);
		}
		// The ExtraOne saved by the first run opens Level1 in the extra menu.
		Loop.Load(37);
		ClickAndLoad("Level1");
		Assert.Equal("ELevel1", Scene);
	}

	[Fact]
	public void FinishingAnExtraLevelSavesItsCompleteKeyAndLoadsTheExtraMenu() {
		Loop.Load(40);
		// Clicks shoot every 0.12 seconds, at most 100 times (12 seconds), until the scene is no
		// longer ELevel3.
		for (int i = 0; i < 100 && Scene == "ELevel3"; i++) Do("click shoot", "wait 0.12");
		Assert.Equal("ExtraLevels", Scene);
		Assert.Contains("ThreeComplete=1", Saved);
		Assert.True(Shown("Indicator3"));
	}

	[Fact]
	public void TheLaserTrapWarnsThenFiresAndTheTurretShootsThePlayerItSees() {
		Loop.Load(3);
		// At 6.9 seconds into the run the trap shows its warning, and 0.6 seconds later its laser.
		Do("hold shoot 6.9");
		Assert.True(Shown("Warning") && !Shown("Laser"));
		Do("wait 0.6");
		Assert.True(Shown("Laser"));
		Func<bool> turretFired = () => Loop.Objects.Any(g => g.name == "bullet" && g.tag == "Enemy" && g.activeInHierarchy);
		// The turret has not fired 0.3 seconds later. The loop then waits up to 40 steps of 0.05
		// seconds, 2 seconds in all, for its first shot.
		Do("wait 0.3");
		Assert.False(turretFired());
		for (int i = 0; i < 40 && !turretFired(); i++) Do("wait 0.05");
		Assert.True(turretFired());
		// A jump and one more second are enough to end the run.
		Do("click jump", "wait 1");
		Assert.True(Shown("GameOver"));
	}

	[Fact]
	public void TheTutorialShowsOneTipAtATimeWipesThemOnACrashAndEndsAtTheMainMenu() {
		Loop.Load(43);
		// tipOne shows at 0.4 seconds, and tipTwo has replaced it by 0.75.
		Do("wait 0.4");
		Assert.True(Shown("tipOne"));
		Do("wait 0.35");
		Assert.True(Shown("tipTwo") && !Shown("tipOne"));
		Do("wait 3");
		Assert.True(Shown("GameOver"));
		// After the crash no object whose name starts with tip is active.
		Assert.DoesNotContain(Loop.Objects, g => g.name.StartsWith("tip") && g.activeInHierarchy);
		Loop.Load(43);
		// Reaching the tutorial's end loads MainMenu with no click.
		Do("hold shoot 8", "wait 8");
		Assert.Equal("MainMenu", Scene);
	}
}
