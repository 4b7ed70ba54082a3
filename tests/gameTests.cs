/*
 * Plays whole games through the host's text commands and reads the scene back from show lines. It
 * covers what the Settings and Selection choices do to the board and seats, the die slider, and
 * beans entering, moving, being refused and being captured. It also covers the home lane, a game
 * run only by the computer, the winner screen, pause and sound, and the frame-rate readout. Each
 * test begins in a fresh host and reaches the Game scene with toGame. It forces each roll by
 * setting globalGameController.diceNumber before the slider is dragged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class gameTests : hostSession
{
	/// <summary>
	/// Found by name on each read, so it is the controller in the scene loaded at that moment.
	/// </summary>
	private static globalGameController game => find<globalGameController>("GameController");

	[Fact]
	public void settingsAndSeatsShapeTheGame()
	{
		// Settings clicks before play; together they give the board_2 and farBG_9 materials, the
		// hidden Sun and the camera held at 90 degrees that are checked below.
		run("wait 10;click _BtnSettings;wait 7;click Arrow_R_01;click Arrow_L_02;click Checkbox-Gfx;click Checkbox-Camera;click BackButton;wait 6");
		toGame("Arrow_L_01", "Arrow_L_02", "Arrow_R_04");
		Assert.Contains("material=board_2", show("GameBoard"));
		Assert.Contains("material=farBG_9", show("FarBG"));
		Assert.Contains("active=False", show("Sun"));
		Assert.Contains("active=False", show("_player_1_1"));
		Assert.Contains("active=True", show("_player_3_1"));
		Assert.Contains("euler=(0.00, 0.00, 90.00)", show("CameraHolder"));
		Assert.Contains("active=True", show("HelperFinger"));
		// No bean can move on a 3: the turn passes to seat 3, and the fixed camera stays.
		globalGameController.diceNumber = 3;
		run("drag SliderButton -4;wait 4");
		Assert.Equal(turns.PLAYER_3, game.whosTurn);
		Assert.Contains("euler=(0.00, 0.00, 90.00)", show("CameraHolder"));
		Assert.Contains("active=False", show("HelperFinger"));
	}

	[Fact]
	public void draggingTheSliderRollsTheDieOntoTheRolledFace()
	{
		toGame();
		globalGameController.diceNumber = 5;
		run("drag SliderButton -4");
		// Just after the drag the button is on its way back, between y -2.5 and 0, and half a
		// second later it rests at y 1.5.
		Assert.InRange(vector(show("SliderButton"), "position")[1], -2.5f, 0);
		run("wait 0.5");
		Assert.Contains("position=(11.00, 1.50", show("SliderButton"));
		Assert.Contains("texture=moodWaiting", show("CharacterMood"));
		run("wait 2");
		// At 2.5 seconds the die rests at the rotation expected for the forced 5, and the mood
		// texture has moved on from waiting.
		Assert.Contains("euler=(31.00, 120.00, 225.00)", show("Dice"));
		Assert.Contains("texture=moodSettled", show("CharacterMood"));
	}

	[Fact]
	public void beansEnterMoveCaptureAndPassTheTurn()
	{
		toGame("Arrow_L_02", "Arrow_R_03", "Arrow_R_04");
		roll(6, "_player_1_1");
		Assert.Contains("position=(-5.00, -5.00", show("_player_1_1"));
		// A 6 moves fast with smoke, and the seat rolls again.
		roll(6, "_player_1_1", 0);
		Assert.Contains("active=True", show("Smoke_1_1"));
		run("wait 2");
		Assert.Contains("active=False", show("Smoke_1_1"));
		// The 6 moved the bean from x -5 to x 1, six units along its row.
		Assert.Contains("position=(1.00, -5.00", show("_player_1_1"));
		Assert.Equal(turns.PLAYER_1, game.whosTurn);
		roll(6, "_player_1_2");
		// Six from bean 2 lands on bean 1: refused, and bean 1 can be picked instead.
		roll(6, "_player_1_2");
		Assert.Contains("Dice is too large for this bean. choose another one!", printed);
		Assert.Contains("position=(-5.00, -5.00", show("_player_1_2"));
		run("click _player_1_1;wait 3");
		roll(3, "_player_1_1");
		Assert.Contains("position=(5.00, 0.00", show("_player_1_1"));
		Assert.Equal(turns.PLAYER_2, game.whosTurn);
		// The camera follows the seat: 90 degrees for seat 2 here, and back to 0 for seat 1 after
		// the capture.
		Assert.Contains("euler=(0.00, 0.00, 90.00)", show("CameraHolder"));
		roll(6, "_player_1_2", 1);
		Assert.Contains("You can't move other player's Beans", printed);
		run("click _player_2_1;wait 3");
		// Seat 2 lands on bean 1: the effect plays and bean 1 goes back to its yard.
		roll(5, "_player_2_1");
		Assert.Contains("active=True", show("CaptureFX(Clone)"));
		run("wait 5");
		// A captured bean returns to (-7.5, -7.5) in its yard, not to its entry square at (-5,
		// -5).
		Assert.Contains("position=(-7.50, -7.50", show("_player_1_1"));
		Assert.Contains("position=(5.00, 0.00", show("_player_2_1"));
		Assert.Contains("no object CaptureFX(Clone)", show("CaptureFX(Clone)"));
		Assert.Equal(turns.PLAYER_1, game.whosTurn);
		Assert.Contains("euler=(0.00, 0.00, 0.00)", show("CameraHolder"));
	}

	[Fact]
	public void aBeanEntersItsHomeLaneAndParks()
	{
		toGame("Arrow_R_02", "Arrow_R_03", "Arrow_R_04");
		for (int i = 0; i < 7; i++)
		{
			roll(6, "_player_1_3");
		}
		roll(4, "_player_1_3");
		Assert.Contains("position=(-4.00, -4.00", show("_player_1_3"));
		Assert.False(find<beanManager>("_player_1_3").isForeverAtRest);
		// From (-4, -4) a 3 reaches (-1, -1), and only there does the bean count as forever at
		// rest.
		roll(3, "_player_1_3");
		Assert.Contains("position=(-1.00, -1.00", show("_player_1_3"));
		Assert.True(find<beanManager>("_player_1_3").isForeverAtRest);
	}

	[Fact]
	public void anAllAIGameReachesAWinner()
	{
		toGame("Arrow_R_01");
		// At most 60 waits of 100 seconds, 6000 seconds of game time, ending early once the game
		// is finished.
		for (int i = 0; i < 60 && !globalGameController.gameIsFinished; i++)
		{
			run("wait 100");
		}
		Assert.True(globalGameController.gameIsFinished);
		Assert.Matches("^player_0[1-4]$", globalGameController.finalWinner);
		Assert.Contains("active=True", show("EndGamePlane"));
	}

	[Fact]
	public void keyTShowsTheWinnerScreenWithTheIconMovingToTheCentre()
	{
		toGame();
		run("key T;wait 1");
		Assert.Contains("active=True", show("EndGamePlane"));
		Assert.InRange(vector(show("_____RalraLio_____"), "position")[1], -6f, 2);
		run("wait 2");
		Assert.Contains("position=(0.00, 2.00, -5.00) scale=(5.80, 5.80, 1.00) euler=(0.00, 0.00, 180.00) material=winner_1", show("_____RalraLio_____"));
	}

	[Fact]
	public void pauseStopsTimeAndEachWayTogglesIt()
	{
		toGame();
		foreach (var way in new[] { "key P", "key Escape", "click PauseBtn" })
		{
			run(way);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(0.2f, AudioListener.volume);
			Assert.Contains("active=True", show("_pauseExit"));
			// foreground alone does not end a pause, as the background check below shows, so the
			// same way is used again to resume.
			run("foreground;" + way);
			Assert.Equal(1f, Time.timeScale);
			Assert.Contains("active=False", show("_pauseExit"));
		}
		// Going to the background pauses, and a second time keeps the pause.
		run("background;background;foreground");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("active=True", show("_pauseExit"));
		run("click _pauseContiune");
		Assert.Equal(1f, Time.timeScale);
		run("click SoundBtn");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Contains("texture=soundOff", show("SoundBtn"));
		// A pause and its end keep the sound off.
		run("key P");
		Assert.Equal(0f, AudioListener.volume);
		run("key P");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Contains("texture=soundOff", show("SoundBtn"));
		run("click SoundBtn");
		Assert.Contains("texture=soundOn", show("SoundBtn"));
		run("key P;click _pauseReload;wait 1");
		Assert.Equal(2, printed.Split('\n').Count(line => line == "loaded Level: 1"));
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void fpsShowsTheFrameRateAndTheSceneryTurns()
	{
		toGame();
		Assert.Contains("text=45.00", show("fps"));
		float[] spin = vector(show("SM_rotateThis"), "euler");
		run("wait 1");
		// Adding 360 before the modulo keeps the difference positive across the wrap: from 300 to
		// 30 degrees gives (30 - 300 + 360) % 360 = 90.
		Assert.InRange((vector(show("SM_rotateThis"), "euler")[0] - spin[0] + 360) % 360, 89, 91);
		Assert.NotEqual(0, vector(show("SM_randomRotation"), "euler")[1]);
	}
}
