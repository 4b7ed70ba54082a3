/*
 * Tests game rules directly on the controllers of a freshly loaded level: option cycling with
 * wraparound, turn order among occupied seats, dice settling at power-band edges, a guaranteed six
 * and mirrored-square occupancy. Each test sets fields or statics by hand and then calls one
 * controller method.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ruleTests : hostSession
{
	/// <summary>
	/// Loads the Game level and returns its controller, so each test starts from a freshly loaded
	/// game.
	/// </summary>
	private static globalGameController game()
	{
		EngineLoop.LoadLevel("Game");
		return find<globalGameController>("GameController");
	}

	[Fact]
	public void setActorWrapsAtBothEnds()
	{
		EngineLoop.LoadLevel("Options");
		var options = find<optionController>("OptionController");
		// Index 0 starts at 0 and steps -1 with limit 3, so it wraps to 3. Index 1 starts at 8 and
		// steps +1 with limit 8, so it wraps to 0. The asserted material names sit one above these
		// indices.
		options.initialState = new[] { 0, 8 };
		options.setActor(options.boardFrame, 0, -1, options.boardMaterials, 0, 3);
		options.setActor(options.farBGFrame, 1, 1, options.farBGMaterials, 0, 8);
		Assert.Equal(new[] { 3, 0 }, options.initialState);
		Assert.Equal("board_4", options.boardFrame.renderer.material.name);
		Assert.Equal("farBG_1", options.farBGFrame.renderer.material.name);
	}

	[Theory]
	[InlineData("13", "PLAYER_1 PLAYER_3")]
	[InlineData("24", "PLAYER_2 PLAYER_4")]
	[InlineData("34", "PLAYER_3 PLAYER_4")]
	[InlineData("124", "PLAYER_1 PLAYER_2 PLAYER_4")]
	[InlineData("134", "PLAYER_1 PLAYER_3 PLAYER_4")]
	public void turnsGoRoundTheActiveSeatsInOrder(string _seats, string _order)
	{
		var controller = game();
		controller.player_1 = _seats.Contains('1') ? player_1_type.AI : player_1_type.NONE;
		controller.player_2 = _seats.Contains('2') ? player_2_type.AI : player_2_type.NONE;
		controller.player_3 = _seats.Contains('3') ? player_3_type.AI : player_3_type.NONE;
		controller.player_4 = _seats.Contains('4') ? player_4_type.AI : player_4_type.NONE;
		// Rounds run 1 to the seat count, taken modulo it, so the last round passes 0. For "13"
		// the calls are (2,1) then (2,0), giving PLAYER_1 then PLAYER_3.
		var order = Enumerable.Range(1, _seats.Length).Select(round => controller.announceWhosTurn(_seats.Length, round % _seats.Length));
		Assert.Equal(_order, string.Join(" ", order));
	}

	[Theory]
	[InlineData(0.25f)]
	[InlineData(0.5f)]
	public void aHumanRollOnTheEdgeOfTwoPowerBandsStillSettles(float _power)
	{
		game();
		var dice = find<diceController>("Dice");
		globalGameController.isHumanPlaying = true;
		diceSliderController.sliderPower = _power;
		// Both boundary powers must end on the same final rotation when rolling for a 5.
		dice.StartCoroutine(dice.rollDice(5));
		run("wait 2");
		Assert.Contains("euler=(31.00, 120.00, 225.00)", show("Dice"));
	}

	[Fact]
	public void aSeatWithoutASixGetsOneByItsFourthRoll()
	{
		// Repeats over 40 fresh games because a single random run could pass by chance.
		for (int i = 0; i < 40; i++)
		{
			var controller = game();
			Assert.Contains(6, Enumerable.Range(0, 4).Select(roll => controller.getDiceNumber(turns.PLAYER_2)));
		}
	}

	[Fact]
	public void aBeanOnAMirroredSquareIsMarkedUnderBothNumbers()
	{
		var controller = game();
		var bean = controller.player_2_beans[0];
		controller.whosTurn = turns.PLAYER_2;
		bean.GetComponent<beanManager>().standingCell = 45;
		controller.makeCellOccupied(bean, true);
		// Standing cell 45 is marked at indices 4 and 44, while cell 35 below marks only 34.
		Assert.Equal(new[] { 4, 44 }, Enumerable.Range(0, 70).Where(cell => controller.cellsFreeFlag[cell] == bean));
		// Clears the first marks, so the second assertion sees only the new cell.
		controller.makeCellOccupied(bean, false);
		bean.GetComponent<beanManager>().standingCell = 35;
		controller.makeCellOccupied(bean, true);
		Assert.Equal(new[] { 34 }, Enumerable.Range(0, 70).Where(cell => controller.cellsFreeFlag[cell] == bean));
	}
}
