/*
 * Drives the seat-selection and settings menus through scripted clicks, keys and waits. It checks
 * object state through show, the printed log and the saved PlayerPrefs file, including after a
 * restart.
 */
using System.IO;
using System.Linq;
using Xunit;

public class seatTests : hostSession
{
	[Fact]
	public void arrowsCycleASeatThroughItsPicturesBothWays()
	{
		// Seat 1 starts as human and seat 2 as AI; from human, left gives none, and two rights go
		// through human to AI.
		run(toSelection);
		Assert.Contains("material=seat01_human", show("Frame_01"));
		run("click Arrow_L_01");
		Assert.Contains("material=seat01_none", show("Frame_01"));
		run("click Arrow_R_01;click Arrow_R_01");
		Assert.Contains("material=seat01_ai", show("Frame_01"));
		Assert.Contains("material=seat02_ai", show("Frame_02"));
	}

	[Fact]
	public void startHidesWhileEverySeatIsEmpty()
	{
		// Start stays shown while seat 4 is occupied, hides after its first right click and
		// returns on the second.
		run(toSelection + "click Arrow_L_01;click Arrow_R_02;click Arrow_R_03");
		Assert.Contains("active=True", show("StartBTN"));
		run("click Arrow_R_04");
		Assert.Contains("active=False", show("StartBTN"));
		run("click Arrow_R_04");
		Assert.Contains("active=True", show("StartBTN"));
	}

	[Fact]
	public void startSavesTheSeatsAndLoadsGameWhileEscapeGoesBack()
	{
		run(toSelection + "key Escape;wait 6");
		Assert.Equal(2, printed.Split('\n').Count(line => line == "loaded Level: 2"));
		// Seat 1 goes from human to AI and seat 2 from AI to empty, so the saved file has 2 only
		// for seat 2 and 1 for the others.
		run(toSelection + "click Arrow_R_01;click Arrow_R_02;click StartBTN;wait 7");
		Assert.Equal(new[] { "PLAYER_1=1", "PLAYER_2=2", "PLAYER_3=1", "PLAYER_4=1" }, File.ReadAllLines("PlayerPrefs.txt").Where(line => line.StartsWith("PLAYER_")));
		Assert.Contains("loaded Level: 1", printed);
	}

	[Fact]
	public void settingsCycleToggleAndSurviveARestart()
	{
		run("wait 10;click _BtnSettings;wait 7");
		Assert.Contains("material=checkMark (hidden)", show("CheckMarkGfx"));
		// The net moves are one step left on the board and one step left on the far background.
		// Camera is clicked three times, so it ends toggled like Gfx.
		run("click Arrow_L_01;click Arrow_R_02;click Arrow_L_02;click Arrow_L_02;click Checkbox-Gfx;click Checkbox-Camera;click Checkbox-Camera;click Checkbox-Camera");
		Assert.Contains("material=board_4", show("BoardFrame"));
		Assert.Contains("material=farBG_9", show("FarBGFrame"));
		run("click BackButton;wait 6");
		Assert.Contains("active=False", show("Cloud_1"));
		// After the restart the same materials and check marks must reappear, proving the settings
		// were saved.
		restart();
		run("wait 10;click _BtnSettings;wait 7");
		Assert.Contains("material=board_4", show("BoardFrame"));
		Assert.Contains("material=farBG_9", show("FarBGFrame"));
		Assert.Contains("material=checkMark texture", show("CheckMarkGfx"));
		Assert.Contains("material=checkMark texture", show("CheckMarkCamera"));
	}
}
