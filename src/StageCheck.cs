/*
 * Records which of five stages the current scene belongs to in static flags that any code can read
 * through the class. On each scene load it compares the loaded scene name against a fixed list,
 * S1Level1 to S1Level10 and Level1 to Level5 for stages two to five. Each matching block sets its
 * own stage flag true and the other four false, so at most one flag is true afterwards. A scene
 * name outside the list leaves the flags as they were, since static values outlive scene loads.
 */
using UnityEngine;

public class StageCheck : MonoBehaviour 
{
    /// <summary>
    /// Static, so the values persist across scene loads and are shared by every StageCheck; all
    /// five start false, stageOne explicitly and the rest by default.
    /// </summary>
    public static bool stageOne = false, stageTwo, stageThree, stageFour, stageFive;

	void Start () 
	{
	}
	
	/// <summary>
	/// Unity sends this message after a new scene has finished loading, and loadedLevelName then
	/// holds that scene's name.
	/// </summary>
	void OnLevelWasLoaded ()
	{
		// Stage one has ten levels, and all ten blocks set the same values. Comparison is exact
		// string equality, so S1Level10 matches only its own block and not the S1Level1 one.
		if (Application.loadedLevelName == "S1Level1")
		{
			stageOne = true;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S1Level2")
		{
			stageOne = true;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S1Level3")
		{
			stageOne = true;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S1Level4")
		{
			stageOne = true;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S1Level5")
		{
			stageOne = true;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S1Level6")
		{
			stageOne = true;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S1Level7")
		{
			stageOne = true;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S1Level8")
		{
			stageOne = true;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S1Level9")
		{
			stageOne = true;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S1Level10")
		{
			stageOne = true;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		// Stage two covers S2Level1 to S2Level5, each setting stageTwo alone.
		if (Application.loadedLevelName == "S2Level1")
		{
			stageOne = false;
			stageTwo = true;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S2Level2")
		{
			stageOne = false;
			stageTwo = true;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S2Level3")
		{
			stageOne = false;
			stageTwo = true;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S2Level4")
		{
			stageOne = false;
			stageTwo = true;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S2Level5")
		{
			stageOne = false;
			stageTwo = true;
			stageThree = false;
			stageFour = false;
			stageFive = false;
		}

		// Stage three covers S3Level1 to S3Level5, each setting stageThree alone.
		if (Application.loadedLevelName == "S3Level1")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = true;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S3Level2")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = true;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S3Level3")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = true;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S3Level4")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = true;
			stageFour = false;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S3Level5")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = true;
			stageFour = false;
			stageFive = false;
		}

		// Stage four covers S4Level1 to S4Level5, each setting stageFour alone.
		if (Application.loadedLevelName == "S4Level1")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = false;
			stageFour = true;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S4Level2")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = false;
			stageFour = true;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S4Level3")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = false;
			stageFour = true;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S4Level4")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = false;
			stageFour = true;
			stageFive = false;
		}

		if (Application.loadedLevelName == "S4Level5")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = false;
			stageFour = true;
			stageFive = false;
		}

		// Stage five covers S5Level1 to S5Level5, each setting stageFive alone.
		if (Application.loadedLevelName == "S5Level1")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = true;
		}

		if (Application.loadedLevelName == "S5Level2")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = true;
		}

		if (Application.loadedLevelName == "S5Level3")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = true;
		}

		if (Application.loadedLevelName == "S5Level4")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = true;
		}

		// The blocks are separate ifs rather than else-ifs, so every comparison runs on each load,
		// but a name can match only one of them.
		if (Application.loadedLevelName == "S5Level5")
		{
			stageOne = false;
			stageTwo = false;
			stageThree = false;
			stageFour = false;
			stageFive = true;
		}
	}
}
