/*
 * Drives the game through text commands given to Run, which click a named object's method, advance
 * frames, tap, touch or set the player's position and view, and then asserts on scene objects, the
 * world's block map, the time scale and captured log output. Most tests start a world from the
 * main menu and run a few frames so that loading and generation finish before checking.
 */
using System.IO;
using CraftGame;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's jobs, played through the example's levels and commands.
/// </summary>
public class PlayTests : GameTest
{
	[Fact]
	public void MainMenuOpensWithItsMenusAndLogsItsScreen()
	{
		Application.LoadLevel(0);
		// Two frames let the menu start and log its screen, which Output captures.
		string log = Output(() => Run("frames 2"));

		Assert.Contains("GAI screen wintercraftsnowbuild", log);
		Assert.NotNull(GameObject.Find("mainMenu"));
		Assert.Null(GameObject.Find("loadMenu"));
		Assert.Null(GameObject.Find("newWorldMenu"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void CreatingAWorldGoesThroughTheLoadingScreenToAGeneratedWorld()
	{
		// After one frame the loading bar exists and has started to fill.
		Run("click MainMenu CreateWorld", "frames 1");
		Assert.NotNull(GameObject.Find("bar"));
		Assert.True(Get<UnityEngine.UI.Image>("bar").fillAmount > 0);

		// Five more frames finish generation and the switch to level 1, and the bar is gone by
		// then.
		Run("frames 5");

		Assert.Equal(1, Application.loadedLevel);
		// Ground at layer 5 is block 2 and the top ground layer 9 is block 1, the same pattern
		// WorldTests checks column by column.
		Assert.Equal(2, World.map[24, 5, 24]);
		Assert.Equal(1, World.map[24, 9, 24]);
		Assert.True(Vertices("Chunk 1,0,1") > 0);
		Assert.Null(GameObject.Find("bar"));
	}

	[Fact]
	public void BundledMapIsListedAndATapOnItsButtonLoadsIt()
	{
		Run("click MainMenu ShowMenu newWorldMenu", "frames 1");
		// The label spans x 667 to 1067 and y 133 to 233, so the tap at 800,180 lands inside it.
		Assert.Contains("label \"Wall\" from 667,133 to 1067,233", GUI.labels);

		Run("tap 800 180", "frames 6");

		Assert.Equal(1, Application.loadedLevel);
		// These blocks and the player position come from the bundled map, not from generation.
		Assert.Equal(7, World.map[20, 10, 21]);
		Assert.Equal(7, World.map[26, 13, 21]);
		Assert.Equal(new Vector3(23.5f, 11, 14.5f), GameObject.Find("Player").transform.position);
	}

	[Fact]
	public void SavingIntoASlotAndLoadingItBackRestoresTheMapAndThePlayer()
	{
		// Pitch 90 looks straight down onto the ground, so the build puts block 1 at 24,10,24
		// before the save.
		Run("click MainMenu CreateWorld", "frames 6", "look 24.5 11 23.5 90 0", "click Player BuildBlockAction");
		Run("click MenuManager ShowMenu saveMenu", "click MenuManager SaveWorld save2");
		Assert.NotNull(GameObject.Find("saveGameInfoTxt"));

		// Removing the block after saving changes the live world, so finding it again after the
		// load shows the save restored it.
		Run("look 24.5 12 23.5 90 0", "click Player DestroyBlockAction", "click MenuManager ShowMenu loadMenu");
		Assert.NotNull(GameObject.Find("save2"));
		Assert.Null(GameObject.Find("save1"));
		Run("click MenuManager LoadWorld save2", "frames 6");
		Assert.Equal(1, World.map[24, 10, 24]);
		// Compared to one decimal place.
		Assert.Equal(12, GameObject.Find("Player").transform.position.y, 1);

		// Loading the same slot from the main menu's load menu must give the same map.
		Run("click MenuManager LoadScene MainMenu", "click MainMenu ShowMenu loadMenu", "click MainMenu LoadWorld save2", "frames 6");
		Assert.Equal(1, World.map[24, 10, 24]);
	}

	[Fact]
	public void AimedBlockIsRemovedAfterTheGrassInTheWayAndBuiltOn()
	{
		Run("click MainMenu CreateWorld", "frames 6");
		World.GetActualChunk(24, 10, 24).SetBlock(24, 10, 24, 25);

		Run("look 24.5 11 23.5 90 0");
		// With block 25 at y 10, the remove marker still points at the ground below it and the add
		// marker at the block 25 cell; the first destroy clears block 25 and the second clears the
		// ground.
		Assert.Equal(new Vector3(24, 9, 24), GameObject.Find("BlockRemove").transform.position);
		Assert.Equal(new Vector3(24, 10, 24), GameObject.Find("BlockAdd").transform.position);
		Run("click Player DestroyBlockAction");
		Assert.Equal(0, World.map[24, 10, 24]);
		Assert.Equal(1, World.map[24, 9, 24]);
		Run("click Player DestroyBlockAction");
		Assert.Equal(0, World.map[24, 9, 24]);

		Run("frames 10", "click Player BuildBlockAction");
		Assert.Equal(1, World.map[24, 9, 24]);

		Run("look 24.5 11 23.5 -90 0");
		// Pitch -90 looks straight up into air, where both actions must run without logging an
		// error.
		Assert.DoesNotContain("Error", Output(() => Run("click Player DestroyBlockAction", "click Player BuildBlockAction")));
	}

	[Fact]
	public void LineModeBuildsARowBetweenTwoAims()
	{
		Run("click MainMenu CreateWorld", "frames 6", "click MenuManager BuildLines");
		Run("look 20.5 11 20.5 90 0", "click Player BuildBlockAction");
		// In line mode the first aim builds nothing at this cell.
		Assert.NotEqual(1, World.map[20, 10, 21]);

		Run("look 26.5 11 20.5 90 0", "click Player BuildBlockAction");

		// The second aim fills every x from 20 to 26 inclusive, and x 27 just past the end stays
		// unfilled.
		for (int x = 20; x <= 26; x++)
			Assert.Equal(1, World.map[x, 10, 21]);
		Assert.NotEqual(1, World.map[27, 10, 21]);
	}

	[Fact]
	public void PickingABlockTypeBuildsThatType()
	{
		Run("click MainMenu CreateWorld", "frames 6", "click MenuManager ShowMenu blockTypeMenu");
		// The block-type menu pauses the game.
		Assert.Equal(0f, Time.timeScale);

		Run("click MenuManager SelectBlockType 7", "look 24.5 11 23.5 90 0", "click Player BuildBlockAction");

		// Selecting a type closes the menu, brings back the ui and time scale 1, and the next
		// build uses type 7.
		Assert.Null(GameObject.Find("blockTypeMenu"));
		Assert.NotNull(GameObject.Find("ui"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(7, World.map[24, 10, 24]);
	}

	[Fact]
	public void PausingSwitchesTheControlsOffAndShowsAnInterstitialOnceItsPeriodHasPassed()
	{
		// 1500 frames pass before pausing, so the interstitial's period has passed and the pause
		// shows it.
		Run("click MainMenu CreateWorld", "frames 1500");
		string log = Output(() => Run("click MenuManager PouseGame"));

		Assert.Contains("AdMobInterstitial.show()", log);
		Assert.False(Get<FPSTouchController>("Player").enabled);
		Assert.False(Get<PlayerIO>("Player").enabled);
		Assert.NotNull(GameObject.Find("pouseMenu"));
		Assert.Equal(0f, Time.timeScale);

		Run("click MenuManager ClosePouseMenu");
		// Closing the pause menu turns the touch and IO controls back on, while FPSInputController
		// stays off.
		Assert.True(Get<FPSTouchController>("Player").enabled);
		Assert.True(Get<PlayerIO>("Player").enabled);
		Assert.False(Get<FPSInputController>("Player").enabled);
		Assert.Null(GameObject.Find("pouseMenu"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TouchesMoveThePlayerWithTheJoystickAndTurnIt()
	{
		Run("click MainMenu CreateWorld", "frames 10", "touch 150 150 Began");
		Vector3 start = GameObject.Find("Player").transform.position;

		// Moving the touch that began at 150,150 by 100 gives forward input 0,0,1, and ending it
		// resets the input to zero.
		Run("touch 150 250 Moved 0 100");
		Assert.Equal(new Vector3(0, 0, 1), Get<CharacterMotor>("Player").inputMoveDirection);
		Run("touch 150 250 Ended");
		Assert.Equal(new Vector3(0, 0, 0), Get<CharacterMotor>("Player").inputMoveDirection);

		// A drag of 100 at 1000,400 turns the player 10 degrees about y without setting movement
		// input.
		Run("touch 1000 400 Moved 100 0");
		Assert.True(GameObject.Find("Player").transform.position.z > start.z);
		Assert.Equal(10, GameObject.Find("Player").transform.eulerAngles.y, 3);
		Assert.Equal(new Vector3(0, 0, 0), Get<CharacterMotor>("Player").inputMoveDirection);

		// A jump raises the player within five frames, and after thirty more frames it is back at
		// its starting height.
		Run("click Player Jump", "frames 5");
		Assert.True(GameObject.Find("Player").transform.position.y > start.y);
		Run("frames 30");
		Assert.Equal(start.y, GameObject.Find("Player").transform.position.y);
	}

	[Fact]
	public void FallingBelowMinus100PutsThePlayerBackAt100()
	{
		Run("click MainMenu CreateWorld", "frames 6", "look 10 -101 12 0 0");

		Vector3 position = GameObject.Find("Player").transform.position;
		// Below -100 the player is moved to height 100 while z stays at 12.
		Assert.Equal(100, position.y, 0);
		Assert.Equal(12, position.z);
	}

	[Fact]
	public void WallsStandAroundTheWorld()
	{
		Run("click MainMenu CreateWorld", "frames 6");

		// Each wall is centred on its side of the 48 by 48 world at height 16 and is 32 high.
		Assert.Equal(new Vector3(24, 16, -1), GameObject.Find("front").transform.position);
		Assert.Equal(new Vector3(48, 32, 2), GameObject.Find("back").transform.localScale);
		Assert.Equal(new Vector3(48, 16, 24), GameObject.Find("left").transform.position);
		Assert.Equal(new Vector3(4, 32, 48), GameObject.Find("right").transform.localScale);
	}

	[Fact]
	public void RestartingMakesANewWorldAndTheMenuButtonGoesBackToTheMainMenu()
	{
		Run("click MainMenu CreateWorld", "frames 6");
		WorldScript first = World;

		// ResetGame reloads level 1 with a new WorldScript and a freshly generated map.
		Run("click MenuManager ResetGame", "frames 2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotSame(first, World);
		Assert.Equal(2, World.map[24, 5, 24]);

		Run("click MenuManager LoadScene MainMenu", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("mainMenu"));
	}
}
