/*
 * Drives a Game through text commands passed to Run, then checks saved PlayerPrefs values, which
 * scene objects are active, and the text Run returns. Menu and Ride, imported statically from Game
 * along with Active, Find and Prefs, supply the starting game for most tests. The other tests
 * build a new Game and pick a scene by command. Each test sets the prefs it depends on before the
 * command that reads them.
 */
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void ShopsRefuseTooFewCoins ()
	{
		Game game = Menu ();
		// The assertions expect 100 coins to be too few for all three purchases, so each click
		// opens its shortage panel and leaves the balance and the arrow2 and bow3 keys unset.
		PlayerPrefs.SetInt ("totalcoins", 100);
		game.Run ("click mainmenumanager.clickonbuyarrowbutton 2");
		Assert.True (Active ("arrowcoinend") && !Active ("arrowselectionbackbutton"));
		game.Run ("click mainmenumanager.clickonarrowcoinsendback");
		Assert.True (!Active ("arrowcoinend") && Active ("arrowselectionbackbutton"));
		game.Run ("click mainmenumanager.clickonbuybowbutton 3");
		Assert.True (Active ("bowselectioncoinend") && !Active ("bowselectionbackbutton"));
		game.Run ("click mainmenumanager.clickoBowcoinsendback");
		Assert.True (!Active ("bowselectioncoinend") && Active ("bowselectionbackbutton"));
		game.Run ("click powerups.clickonbuyshield");
		Assert.True (Active ("coinsendpanel"));
		Assert.Equal (100, Prefs ("totalcoins"));
		Assert.False (PlayerPrefs.HasKey ("arrow2") || PlayerPrefs.HasKey ("bow3"));
	}

	[Fact]
	public void PowerUpLevelsAddUpAndStopAtFour ()
	{
		Game game = Menu ();
		PlayerPrefs.SetInt ("totalcoins", 5000);
		game.Run ("click powerups.clickonbuymagnet", "click powerups.clickonbuymagnet");
		Assert.Equal (6, Prefs ("magnetdurations"));
		Assert.True (Active ("magnetstars[1]") && !Active ("magnetstars[2]"));
		// Starting from 5000 coins and ending at 2000, 3000 went on the two magnet buys plus the
		// shield buys that went through. Because the level stops at four, the fifth click must
		// change nothing and leave the shield button not interactable.
		for (int i = 0; i < 5; i++)
			game.Run ("click powerups.clickonbuyshield");
		Assert.Equal (4, Prefs ("sheildtime"));
		Assert.Equal (2000, Prefs ("totalcoins"));
		Assert.Contains ("interactable=False", game.Run ("show buyshieldbutton"));
		Assert.Contains ("interactable=True", game.Run ("show buymagnetbutton"));
	}

	[Fact]
	public void MenuBackLeavesTheHorsePanelFirst ()
	{
		Game game = Menu ();
		// The horse panel is switched on by hand, so Back should close it and show the main menu
		// rather than the exit panel.
		Find ("HorseSelectionPanel").SetActive (true);
		game.Run ("click MenuManager.Back");
		Assert.False (Active ("HorseSelectionPanel") || Active ("ExitPanel"));
		Assert.True (Active ("MainMenuPanel"));
		// With no panel active, Back is still expected not to open the exit panel.
		Find ("MainMenuPanel").SetActive (false);
		game.Run ("click MenuManager.Back");
		Assert.False (Active ("ExitPanel"));
	}

	[Fact]
	public void CrossPromotionWrapsAround ()
	{
		var game = new Game ();
		// Slot 7 is shown after the 5-second wait, and Slide then wraps the saved index to 0.
		PlayerPrefs.SetInt ("CrossEnable", 7);
		game.Run ("wait 5");
		Assert.True (Active ("_GameDataPause[7]"));
		game.Run ("click CrossPromoManager.Slide");
		Assert.Equal (0, Prefs ("CrossEnable"));
		Assert.True (Active ("_GameDataPause[0]") && !Active ("_GameDataPause[7]"));

		game = new Game ();
		// An index of 9 makes the wait report Nothing and falls back to showing slot 0.
		PlayerPrefs.SetInt ("CrossEnable", 9);
		Assert.Contains ("Nothing", game.Run ("wait 5"));
		Assert.True (Active ("_GameDataPause[0]"));
		// Downloading also resets the saved index to 0.
		game.Run ("click CrossPromoManager.DownloadGame https://example.com");
		Assert.Equal (0, Prefs ("CrossEnable"));
	}

	[Fact]
	public void FirstLaunchDefaultsKeepSavedProgress ()
	{
		Game game = Menu ();
		// With isttime at 2, Play is expected to leave the saved 50 coins and 0 gems unchanged.
		PlayerPrefs.SetInt ("isttime", 2);
		PlayerPrefs.SetInt ("totalcoins", 50);
		PlayerPrefs.SetInt ("totalgems", 0);
		game.Run ("click MenuManager.Play", "wait 0.1");
		Assert.Equal (50, Prefs ("totalcoins"));
		Assert.Equal (0, Prefs ("totalgems"));
	}

	[Fact]
	public void LaneChangeStopsAtTheRightEdge ()
	{
		Game game = Ride ();
		// Two right presses turn the camera shake on at once, and after 1.5 s they end at x 1000
		// within 0.05.
		game.Run ("key RightArrow", "key RightArrow");
		Assert.True (Find ("gameplaycam").GetComponent<camerashake> ().enabled);
		game.Run ("wait 1.5");
		Assert.InRange (Find ("player").transform.position.x, 999.95f, 1000.05f);
	}

	[Fact]
	public void SwipesSteerJumpAndShoot ()
	{
		Game game = Ride ();
		Transform player = Find ("player").transform;
		game.Run ("swipe 600 400 400 400", "wait 1.5");
		Assert.InRange (player.position.x, 987.95f, 988.05f);
		// The first swipe, 200 pixels left, moves the player to x 988. This 2 by 1 pixel swipe is
		// too short to steer, so x stays the same.
		game.Run ("swipe 600 400 602 401", "wait 1.5");
		Assert.InRange (player.position.x, 987.95f, 988.05f);
		// A diagonal swipe with rising y sets jump. A 200-pixel drop in y sets shoot.
		game.Run ("swipe 400 400 500 500");
		Assert.Contains ("jump=True", game.Run ("show horse"));
		game.Run ("wait 1", "swipe 400 600 400 400");
		Assert.Contains ("shoot=True", game.Run ("show man"));
	}

	[Fact]
	public void CoinBoostDrainsTheFullBarIntoCoins ()
	{
		Game game = Ride ();
		// Coins are hit one at a time until coinboost turns true, so the count is taken with a
		// full bar.
		while (!death.coinboost)
			game.Run ("hit death coin");
		int coins = Prefs ("totalcoins");
		game.Run ("wait 0.2");
		Assert.True (Active ("coinboost"));
		// After 0.2 s the bar has begun to drain and one or two coins have been added. By 8 s the
		// boost is over and 50 to 52 coins were added in all.
		Assert.True (death.fillamount < 1);
		Assert.InRange (Prefs ("totalcoins") - coins, 1, 2);
		game.Run ("wait 8");
		Assert.False (Active ("coinboost"));
		Assert.False (death.coinboost);
		Assert.InRange (Prefs ("totalcoins") - coins, 50, 52);
	}

	[Fact]
	public void BoostShieldsFromObstaclesUntilTwoSecondsAfterIt ()
	{
		Game game = Ride ();
		// The current hit starts a boost at speed 6. A rock at 0.5 s and another at 3.5 s both
		// leave the player alive.
		game.Run ("hit death current", "wait 0.5");
		Assert.True (Active ("boostparticel"));
		Assert.Equal (6, horsecontroller.speed, 3);
		game.Run ("hit death rock", "wait 3");
		Assert.False (Active ("deathpanel") || Active ("boostparticel"));
		// The boost particles are already off, yet this rock lands inside the two-second grace.
		// Two seconds later the same hit opens the death panel.
		game.Run ("hit death rock");
		Assert.False (Active ("deathpanel"));
		game.Run ("wait 2", "hit death rock");
		Assert.True (Active ("deathpanel"));
	}

	[Fact]
	public void ReviveTakesAGemOrARewardedAd ()
	{
		Game game = Ride ();
		PlayerPrefs.SetInt ("totalgems", 0);
		// With 0 gems, the gem revive leaves the death panel up. The rewarded ad revives with a
		// shield and spends no gem.
		game.Run ("hit death rock", "click death.clickonreward");
		Assert.True (Active ("deathpanel"));
		Assert.Contains ("ads: Unity Ads rewardedVideo shown", game.Run ("click death.ShowRewardedAd"));
		Assert.True (Active ("gameplay") && Active ("sheildparticle") && !Active ("deathpanel"));
		Assert.Equal (0, Prefs ("totalgems"));
		// The shield still blocks a rock 2.5 s after the revive and is gone by 3 s, so the next
		// rock is fatal.
		game.Run ("wait 2.5", "hit death rock");
		Assert.False (Active ("deathpanel"));
		game.Run ("wait 0.5");
		Assert.False (Active ("sheildparticle"));
		game.Run ("hit death rock");
		Assert.True (Active ("deathpanel"));
	}

	[Fact]
	public void GameOverKeepsTheBestScoreAndShowsTheFinalPanel ()
	{
		Game game = Ride ();
		// A stored best of 100000 must survive game over, and exactly one interstitial line is
		// printed.
		PlayerPrefs.SetInt ("heighestscore", 100000);
		string over = game.Run ("hit death rock", "click death.gameover");
		Assert.Single (over.Split ('\n'), line => line == "ads: AdMob interstitial shown");
		Assert.Equal (100000, Prefs ("heighestscore"));
		Assert.True (Active ("deathcam") && !Active ("gameplaycam"));
		// The final panel is expected to appear between 4.9 and 5.1 s after game over.
		game.Run ("wait 4.9");
		Assert.False (Active ("finaldeath"));
		game.Run ("wait 0.2");
		Assert.True (Active ("finaldeath"));
		Assert.Contains ("text=\"100000\"", game.Run ("show highestdistance"));
		Assert.Contains ($"text=\"{gamemanager.score}\"", game.Run ("show distance"));

		// In a new ride, the score from one second of play is expected to become the stored best.
		game = Ride ();
		game.Run ("wait 1", "click death.gameover");
		Assert.Equal (gamemanager.score, Prefs ("heighestscore"));
		Assert.True (gamemanager.score > 0);
	}

	[Fact]
	public void PickUpsComeBack ()
	{
		Game game = Ride ();
		// The gem's renderer stays off until between 3.9 and 4.1 s after the pickup. The quad
		// hides on hit and returns 2 s later without killing the player.
		game.Run ("hit death gem", "wait 3.9");
		Assert.Contains ("renderer[enabled=False", game.Run ("show gem"));
		Assert.Contains ("renderer[enabled=True", game.Run ("wait 0.2", "show gem"));
		game.Run ("hit death quad");
		Assert.False (Active ("quad"));
		game.Run ("wait 2");
		Assert.True (Active ("quad"));
		Assert.False (Active ("deathpanel"));
	}

	[Fact]
	public void SecondHorseIgnoresSwipesAfterDeath ()
	{
		Game game = new Game ();
		game.Run ("scene horse2", "wait 1");
		// Setting bound directly stands for a death, after which a right swipe must set neither
		// turnr nor temp.
		death.bound = true;
		game.Run ("swipe 300 300 500 300", "wait 0.5");
		string horse = game.Run ("show horsecontroller2");
		Assert.DoesNotContain ("turnr=True", horse);
		Assert.DoesNotContain ("temp=True", horse);
	}

	[Fact]
	public void ShortSwipeLeavesTheIndicator ()
	{
		Game game = new Game ();
		// The first swipe turns the indicator to 90 degrees. The 20-pixel upward swipe does not
		// change it, and the label shows (0.0, 20.0).
		game.Run ("scene horse2", "swipe 300 300 500 300", "swipe 300 300 300 320");
		Assert.Contains ("rot=(0, 90, 0)", game.Run ("show directrionIndication"));
		Assert.Contains ("label Swipe Vector:(0.0, 20.0)", game.Run ("show"));
	}

	[Fact]
	public void UnknownCommandsAndNamesPrintOneErrorLine ()
	{
		var game = new Game ();
		game.Run ();
		// Each bad input returns a single error line, and afterwards waiting still reports the
		// Menu scene.
		Assert.Equal ("error: unknown command: fly\n", game.Run ("fly"));
		Assert.Equal ("error: no object named nothing\n", game.Run ("show nothing"));
		Assert.Equal ("error: no script death in this scene\n", game.Run ("click death.gameover"));
		Assert.StartsWith ("error:", game.Run ("key Space"));
		Assert.Contains ("scene Menu", game.Run ("wait 5"));
	}
}
