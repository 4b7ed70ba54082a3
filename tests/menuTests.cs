/*
 * Walks the menu side from a fresh start: the logo sequence and the release model it saves, the
 * menu items sliding in, and each menu button's pulse and the scene it loads. It also covers the
 * loading countdown, exit and the store link, the music switch, the moving clouds and sun rays,
 * and the About links. Every check is timed by host waits counted from start.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class menuTests : hostSession
{
	[Fact]
	public void logosShowInTurnThenMenuLoads()
	{
		Assert.Contains("material=logo_1", show("Logo"));
		run("wait 3");
		Assert.Contains("material=logo_2", show("Logo"));
		run("wait 3");
		Assert.Contains("material=logo_3", show("Logo"));
		// Logos change every 3 seconds, and the menu, level 2, loads between 6 and 8 seconds.
		Assert.DoesNotContain("loaded Level: 2", printed);
		run("wait 2");
		Assert.Contains("loaded Level: 2", printed);
		Assert.Contains("ReleaseModel=FreeWithAds", File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void menuItemsSlideInAndAnAdIsAskedFor()
	{
		run("wait 8");
		Assert.Contains("full-screen ad asked for", printed);
		// At 8 seconds the start button is still off screen at x -18; by 12 it has slid in to
		// -4.37.
		Assert.Contains("position=(-18.00, 3.00, -1.00)", show("_BtnStart"));
		run("wait 4");
		Assert.Contains("position=(-4.37, 3.00, -1.00)", show("_BtnStart"));
		Assert.Contains("position=(4.37, 0.00, -1.00)", show("_BtnMoreGames"));
		Assert.Contains("position=(0.00, 3.50, -1.00)", show("TitleLogo"));
		Assert.Contains("position=(-11.37, -6.00, -1.00)", show("HeartBG"));
	}

	[Theory]
	[InlineData("_BtnStart", "StartBTN")]
	[InlineData("_BtnSettings", "BackButton")]
	[InlineData("_BtnAbout", "MoreGames")]
	public void menuButtonsPulseFadeAndLoadTheirScene(string _button, string _inNextScene)
	{
		run("wait 10");
		string before = show(_button);
		run("click " + _button + ";wait 0.1");
		Assert.NotEqual(vector(before, "scale")[0], vector(show(_button), "scale")[0]);
		run("wait 5");
		// At 5.1 seconds after the click the next scene's object is not there yet; by 6.1 it is.
		Assert.Contains("no object " + _inNextScene, show(_inNextScene));
		run("wait 1");
		Assert.Contains("active=True", show(_inNextScene));
	}

	[Fact]
	public void loadingScreenShowsTheBuyTextAndCountsDown()
	{
		run("wait 10;click _BtnSettings;wait 1");
		Assert.Contains("active=True", show("BuyText"));
		// The counter drops one a second: 5 after one second, 3 after three.
		Assert.Contains("text=5", show("Counter"));
		run("wait 2");
		Assert.Contains("text=3", show("Counter"));
	}

	[Fact]
	public void exitQuitsAndTheHeartOpensTheStorePage()
	{
		run("wait 10;click _BtnMoreGames;click _BtnShop;click HeartBG;wait 1");
		Assert.Contains("open: market://details?id=", printed);
		Assert.DoesNotContain("loaded Level: 3", printed);
		run("click _BtnExit;wait 1;show _BtnExit");
		// quit must still be the last line after the show that follows Exit, so the host runs no
		// command after quitting.
		Assert.EndsWith("quit", printed.TrimEnd());
	}

	[Fact]
	public void musicSwitchesToTheQuietTrackInGameAndBack()
	{
		run("wait 1");
		Assert.Contains("audio=menuMusic playing volume 1.00", show("MusicPlayer"));
		toGame();
		Assert.Contains("audio=ingameMusic_01 playing volume 0.30", show("MusicPlayer"));
		run("key P;click _pauseExit;wait 1");
		Assert.Contains("audio=menuMusic playing volume 1.00", show("MusicPlayer"));
	}

	[Fact]
	public void cloudsWrapAndTheSunRaysSpin()
	{
		run("wait 8");
		float[] cloud = vector(show("Cloud_2"), "position");
		float[] rays = vector(show("SunRays"), "euler");
		run("wait 17");
		Assert.InRange(vector(show("Cloud_2"), "position")[0], -18f, cloud[0] - 1);
		// The rays turn 45 degrees a second: starting at 10, 17 seconds give (10 + 765) % 360 =
		// 55, checked to within a degree.
		Assert.InRange(vector(show("SunRays"), "euler")[0], (rays[0] + 17 * 45) % 360 - 1, (rays[0] + 17 * 45) % 360 + 1);
	}

	[Fact]
	public void aboutLinksOpenTheirPages()
	{
		run("wait 10;click _BtnAbout;wait 7;click MoreGames;wait 1");
		Assert.DoesNotContain("open: ", printed);
		foreach (var link in EngineLoop.Objects.Select(sceneObject => sceneObject.name).Where(name => name.StartsWith("__")).ToList())
		{
			run("click " + link);
		}
		var pages = printed.Split('\n').Where(line => line.StartsWith("open: ")).Distinct();
		Assert.Equal(6, pages.Count());
		Assert.Contains("open: http://www.gamestudio.example", pages);
	}
}
