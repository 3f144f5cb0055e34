/*
 * Drives the game through the Game helper, one fact per job. Each test starts a fresh run, from
 * the Loading scene, the Menu via Menu(), or riding via Ride(). It types host commands (wait,
 * click, key, swipe, hit, bump, scene, show) and checks the printed text, the PlayerPrefs the game
 * saved, which named objects are active, how many clones exist, and where transforms moved. Run
 * returns only what was printed since its previous call, so each assertion sees the output of its
 * own commands. Game clears PlayerPrefs, so tests set coin totals with SetInt just before a
 * purchase and read results back with Prefs.
 */
using System.Linq;
using UnityEngine;
using VacuumShaders.CurvedWorld;
using Xunit;
using static Game;

/// <summary>
/// One test for each job of the game, typed into the host as a player would.
/// </summary>
public class JobTests
{
	[Fact]
	public void LoadingStartsTheAdsAndOpensTheMenu ()
	{
		var game = new Game ();
		// Run with no commands returns what building the first scene printed; the ads lines and
		// the Menu scene appear only after five seconds of frames, with the bottom banner printed
		// right after the Menu scene line.
		Assert.StartsWith ("scene Loading", game.Run ());
		string shown = game.Run ("wait 5");
		Assert.Contains ("ads: AdMob started", shown);
		Assert.Contains ("ads: Unity Ads started", shown);
		Assert.Contains ("scene Menu\nads: banner Banner at BOTTOM_CENTER", shown);
	}

	[Fact]
	public void MenuShowsCoinsPaysAdsAndLeaves ()
	{
		Game game = Menu ();
		// Set after the Menu is built, so the test lets a frame pass before reading Coinstext.
		PlayerPrefs.SetInt ("totalcoins", 7);
		Assert.Contains ("text=\"7\"", game.Run ("wait 0.1", "show Coinstext"));
		game.Run ("click MenuManager.RewardedAd");
		// The rewarded ad adds 20 coins to the 7 set above, giving 27.
		Assert.Equal (27, Prefs ("totalcoins"));
		game.Run ("click MenuManager.Back");
		Assert.True (Active ("ExitPanel"));
		Assert.Contains ("open URL https://example.com", game.Run ("click MenuManager.Link https://example.com"));
		// Taken before Play so its active flag can still be read from the held reference once the
		// gameplay scene line has been printed.
		GameObject loading = Find ("LoadingPanel");
		Assert.Contains ("scene gameplay", game.Run ("click MenuManager.Play"));
		Assert.True (loading.activeSelf);
		// A fresh Menu, since this game has already left it; confirming the exit quits the
		// application, whose line ends the output.
		Assert.EndsWith ("quit\n", Menu ().Run ("click MenuManager.Yes"));
	}

	[Fact]
	public void SoundAndMusicSwitches ()
	{
		Game game = Menu ();
		// Each switch toggles: the first click saves "off" and mutes, and the second restores the
		// previous state; Music likewise stops and restarts AudioS.
		game.Run ("click MusicManager.Sound");
		Assert.Equal ("off", PlayerPrefs.GetString ("sound"));
		Assert.Contains ("sprite=SoundOffSprite", game.Run ("show SoundImg"));
		// A bare show prints the global state; the trailing space keeps volume=0 from matching a
		// longer number such as 0.5.
		Assert.Contains ("volume=0 ", game.Run ("show"));
		game.Run ("click MusicManager.Sound");
		Assert.Contains ("volume=1 ", game.Run ("show"));
		game.Run ("click MusicManager.Music");
		Assert.Equal ("off", PlayerPrefs.GetString ("music"));
		Assert.Contains ("playing=False", game.Run ("show AudioS"));
		Assert.Contains ("sprite=MusicOffSpirite", game.Run ("show MusicImg"));
		game.Run ("click MusicManager.Music");
		Assert.Contains ("playing=True", game.Run ("show AudioS"));
	}

	[Fact]
	public void HorseShopBuysAndSelectsAHorse ()
	{
		// Horse 0 (Bay) costs 0 and is already selected, and its speed bar reads 0.6; the space
		// after 0.6 rules out longer values.
		Game game = Menu ();
		Assert.Contains ("text=\"Bay\"", game.Run ("show NameText"));
		Assert.Contains ("text=\"0\"", game.Run ("show PriceText"));
		Assert.Contains ("fill=0.6 ", game.Run ("show speed"));
		Assert.True (Active ("SelectedButton"));
		// Horse 1 (Black) costs 300 and starts locked: with 0 coins Buy opens NotEnoughCoins, and
		// with exactly 300 it leaves 0, stores HORSEUNLOCKED1 and offers Select, which stores
		// ARCHER as 1.
		game.Run ("click ArcherSelection.UpdateSpec 1");
		Assert.Contains ("text=\"Black\"", game.Run ("show NameText"));
		Assert.Contains ("text=\"300\"", game.Run ("show PriceText"));
		Assert.True (Active ("BuyButton") && Active ("LockeImg"));
		game.Run ("click ArcherSelection.Buy");
		Assert.True (Active ("NotEnoughCoins"));
		game.Run ("click ArcherSelection.ok");
		Assert.False (Active ("NotEnoughCoins"));
		PlayerPrefs.SetInt ("totalcoins", 300);
		game.Run ("click ArcherSelection.Buy");
		Assert.Equal (0, Prefs ("totalcoins"));
		Assert.Equal (1, Prefs ("HORSEUNLOCKED1"));
		Assert.True (Active ("SelectButton"));
		game.Run ("click ArcherSelection.SelectCurrent");
		Assert.Equal (1, Prefs ("ARCHER"));
		Assert.True (Active ("SelectedButton"));
		// Horse selection hides the rider, saddle and mask; Back shows the rider and reins again,
		// and the horse now wears horsecolor[1].
		game.Run ("click ArcherSelection.OnClickHorseSelection");
		Assert.False (Active ("Archer") || Active ("HorseSdle") || Active ("Mask"));
		game.Run ("click ArcherSelection.Back");
		Assert.True (Active ("Archer") && Active ("Reins"));
		Assert.Contains ("texture=horsecolor[1]]", game.Run ("show horse"));
	}

	[Fact]
	public void HorseArrowAndBowShops ()
	{
		Game game = Menu ();
		// Only the first of the horse names shows at the start, and the eighth is hidden.
		Assert.True (Active ("horsenames[0]"));
		Assert.False (Active ("horsenames[7]"));
		// With no coins, buying horse 2 opens the horsecoinend panel and hides the selection's
		// back button until that panel is closed.
		game.Run ("click mainmenumanager.clickonhorseselectionbutton", "click mainmenumanager.clickonbuyhorsebutton 2");
		Assert.True (Active ("horseselection") && Active ("horsecoinend"));
		Assert.False (Active ("horseselectionbackbutton"));
		game.Run ("click mainmenumanager.clickonhorsecoinsendback");
		Assert.True (Active ("horseselectionbackbutton") && !Active ("horsecoinend"));
		PlayerPrefs.SetInt ("totalcoins", 1000);
		// Horse indexes are zero-based: buying 2 with 1000 coins leaves 500, stores horse3, clears
		// horselock[2] and selects horseselected 2.
		game.Run ("click mainmenumanager.clickonbuyhorsebutton 2");
		Assert.Equal (500, Prefs ("totalcoins"));
		Assert.Equal (1, Prefs ("horse3"));
		Assert.False (Active ("horselock[2]"));
		Assert.Equal (2, Prefs ("horseselected"));
		Assert.Contains ("texture=horseimages[2]]", game.Run ("show horse"));
		// Horse 1 is bought with the coins left; the test checks only that it becomes unlocked and
		// selected.
		game.Run ("click mainmenumanager.clickonbuyhorsebutton 1");
		Assert.Equal (1, Prefs ("horse2"));
		Assert.Equal (1, Prefs ("horseselected"));
		Assert.Contains ("texture=horseimages[1]]", game.Run ("show horse"));

		game.Run ("click mainmenumanager.clickonARROWselectionbutton");
		Assert.True (Active ("arrows[0]"));
		// Both outputs are joined, so the check passes if either slider printed 0.2.
		Assert.Contains ("slider=0.2", game.Run ("show upperarrow", "show lowerslider"));
		// Selecting arrow 7 fills the upper slider. The buy index is one-based: buying arrow 4
		// stores arrow4 but clears arrowlock[3] and shows arrows[3].
		game.Run ("click mainmenumanager.clickonarrowselection 7");
		Assert.Contains ("slider=1", game.Run ("show upperarrow"));
		PlayerPrefs.SetInt ("totalcoins", 500);
		game.Run ("click mainmenumanager.clickonbuyarrowbutton 4");
		Assert.Equal (1, Prefs ("arrow4"));
		Assert.False (Active ("arrowlock[3]"));
		Assert.True (Active ("arrows[3]"));
		Assert.Contains ("slider=0.5", game.Run ("show lowerslider"));

		// Bow 2 reads 0.3 on the upper slider and 0.6 on the lower. Buying bow 8 stores bow8,
		// clears bowlock[7] and puts both sliders at 0.9.
		game.Run ("click mainmenumanager.clickonbowselection 2");
		Assert.Contains ("slider=0.3", game.Run ("show upperbow"));
		Assert.Contains ("slider=0.6", game.Run ("show lowerbow"));
		PlayerPrefs.SetInt ("totalcoins", 500);
		game.Run ("click mainmenumanager.clickonbuybowbutton 8");
		Assert.Equal (1, Prefs ("bow8"));
		Assert.False (Active ("bowlock[7]"));
		Assert.Contains ("slider=0.9", game.Run ("show upperbow"));
		Assert.Contains ("slider=0.9", game.Run ("show lowerbow"));
	}

	[Fact]
	public void PowerUpsAreBoughtUpToLevelFour ()
	{
		Game game = Menu ();
		// With no coins the magnet buy opens coinsendpanel, which the exit click closes.
		game.Run ("click powerups.clickonbuymagnet");
		Assert.True (Active ("coinsendpanel"));
		game.Run ("click powerups.clickonwxitfromcoinsend");
		Assert.False (Active ("coinsendpanel"));
		PlayerPrefs.SetInt ("totalcoins", 500);
		// A first magnet level takes all 500 coins, sets magnetduration 1 and magnetdurations 3,
		// and lights the first star.
		game.Run ("click powerups.clickonbuymagnet");
		Assert.Equal (0, Prefs ("totalcoins"));
		Assert.Equal (1, Prefs ("magnetduration"));
		Assert.Equal (3, Prefs ("magnetdurations"));
		Assert.True (Active ("magnetstars[0]"));
		// From 2500 coins, four boost levels cost 2000 in all. The fifth click still leaves 500
		// because the button is no longer interactable at level 4.
		PlayerPrefs.SetInt ("totalcoins", 2500);
		for (int i = 0; i < 4; i++)
			game.Run ("click powerups.clickonbuyboost");
		Assert.Equal (4, Prefs ("boosttime"));
		Assert.Contains ("interactable=False", game.Run ("show buyboostbutton"));
		game.Run ("click powerups.clickonbuyboost");
		Assert.Equal (500, Prefs ("totalcoins"));
	}

	[Fact]
	public void CrossPromotionSlidesAndDownloads ()
	{
		Game game = Menu ();
		// Slide 0 shows first. After ten seconds slide 1 shows and CrossEnable is 1, and a
		// download opens the link and moves on to slide 2 with CrossEnable 2.
		Assert.True (Active ("_GameDataPause[0]"));
		game.Run ("wait 10");
		Assert.True (Active ("_GameDataPause[1]") && !Active ("_GameDataPause[0]"));
		Assert.Equal (1, Prefs ("CrossEnable"));
		Assert.Contains ("open URL https://example.com/game", game.Run ("click CrossPromoManager.DownloadGame https://example.com/game"));
		Assert.True (Active ("_GameDataPause[2]"));
		Assert.Equal (2, Prefs ("CrossEnable"));
	}

	[Fact]
	public void RunStarts ()
	{
		Game game = Menu ();
		game.Run ("click MenuManager.Play", "wait 0.1");
		// On a new save, starting a run leaves isttime at 2 and the gem total at 3.
		Assert.Equal (2, Prefs ("isttime"));
		Assert.Equal (3, Prefs ("totalgems"));
		Assert.True (Active ("gameplay") && Active ("gameplaycamera"));
		Assert.False (Active ("mainmenu") || Active ("mainmenucamera"));
		Assert.Contains ("start=True", game.Run ("show horse", "show man"));
		// The horsecontroller is still off 0.1 s after Play and is on by 0.2 s.
		Assert.False (Find ("player").GetComponent<horsecontroller> ().enabled);
		game.Run ("wait 0.1");
		Assert.True (Find ("player").GetComponent<horsecontroller> ().enabled);
		// A run begins with eight enemy clones and three coin clones.
		Assert.Equal (8, Count ("enemy(Clone)"));
		Assert.Equal (3, Count ("coin(Clone)"));
		int score = gamemanager.score;
		Vector3 start = Find ("player").transform.position;
		game.Run ("wait 2");
		// Two seconds add 19 to 21 points, about ten a second, with a frame of slack either way.
		Assert.InRange (gamemanager.score - score, 19, 21);
		Assert.Contains ($"text=\"{gamemanager.score}\"", game.Run ("show scoretext"));
		Assert.True (Find ("player").transform.position.z > start.z + 15);
		// The player's starting lane sits at x 994, within 0.1.
		Assert.InRange (Find ("player").transform.position.x, 993.9f, 994.1f);
		// The pattern accepts skybox[1], [2] or [3].
		Assert.Matches ("skybox=skybox[123]\n", game.Run ("show"));
	}

	[Fact]
	public void PauseAndMenus ()
	{
		Game game = Ride ();
		// Pause sets timeScale to 0, so a second of frames adds no score; after resume, one second
		// adds more than 5 points.
		game.Run ("click gamemanager.clickonpause");
		Assert.True (Active ("pausepanel"));
		Assert.Contains ("timeScale=0 ", game.Run ("show"));
		int score = gamemanager.score;
		game.Run ("wait 1");
		Assert.Equal (score, gamemanager.score);
		game.Run ("click gamemanager.clickonresume", "wait 1");
		Assert.True (gamemanager.score > score + 5);
		Assert.False (Active ("pausepanel"));
		game.Run ("click gamemanager.clickonsettingsbutton");
		Assert.True (Active ("settingspanel"));
		game.Run ("click gamemanager.settingsclose");
		Assert.True (Active ("mainmenu") && !Active ("settingspanel"));
		// Escape opens the quit panel and a second Escape closes it.
		game.Run ("key Escape");
		Assert.True (Active ("quitpanel"));
		game.Run ("key Escape");
		Assert.False (Active ("quitpanel"));
		game.Run ("click gamemanager.helpbutton");
		Assert.True (Active ("helppanel"));
		game.Run ("click gamemanager.helpanel", "click gamemanager.showinapps");
		Assert.True (Active ("inappspanel") && !Active ("helppanel"));
		// clickonsoundon mutes the sound (volume 0) and clickonsoundoff restores it to 1.
		game.Run ("click gamemanager.hideinapp", "click gamemanager.clickonsoundon");
		Assert.Contains ("volume=0 ", game.Run ("show"));
		game.Run ("click gamemanager.clickonsoundoff");
		Assert.Contains ("volume=1 ", game.Run ("show"));
		Assert.Contains ("open URL https://play.google.com/", game.Run ("click gamemanager.clickonrateus"));
		// Restart reloads gameplay; after a frame, MainMenu loads Menu.
		Assert.Contains ("scene gameplay", game.Run ("click gamemanager.clickonrestart"));
		Assert.Contains ("scene Menu", game.Run ("wait 0.1", "click gamemanager.MainMenu"));
		// A fresh ride, since this game is back in the Menu.
		Assert.EndsWith ("quit\n", Ride ().Run ("click gamemanager.clickonquityes"));
	}

	[Fact]
	public void RidingChangesLanesJumpsShootsAndCyclesTracks ()
	{
		Game game = Ride ();
		Transform player = Find ("player").transform;
		// One left from x 994 lands at 988, so lanes are 6 apart. A second left at the edge only
		// shakes the camera for under 0.3 s, and two rights from 988 reach 1000.
		game.Run ("key LeftArrow", "wait 1.5");
		Assert.InRange (player.position.x, 987.95f, 988.05f);
		game.Run ("key LeftArrow");
		Assert.True (Find ("gameplaycam").GetComponent<camerashake> ().enabled);
		game.Run ("wait 0.3");
		Assert.False (Find ("gameplaycam").GetComponent<camerashake> ().enabled);
		game.Run ("key RightArrow", "key RightArrow", "wait 1.5");
		Assert.InRange (player.position.x, 999.95f, 1000.05f);
		// An upward swipe (y 200 to 700) jumps: above 0.2 after 0.1 s and back at exactly 0 a
		// second later.
		game.Run ("swipe 500 200 500 700", "wait 0.1");
		Assert.True (player.position.y > 0.2f);
		game.Run ("wait 1");
		Assert.Equal (0, player.position.y);
		Assert.True (player.GetComponent<AudioSource> ().enabled);
		// DownArrow sets the man's shoot flag, which clears within 0.5 s.
		game.Run ("key DownArrow");
		Assert.Contains ("shoot=True", game.Run ("show man"));
		Assert.Contains ("shoot=False", game.Run ("wait 0.5", "show man"));

		int enemies = Count ("enemy(Clone)");
		// "hit player X" makes the player touch X. Each trigger hides the track behind and brings
		// another forward: trackone off moves trackthree to trackthreepos and adds 8 enemies, with
		// 6 coin clones in all. The four triggers cycle three, 4, two, one, ending with 15 coin
		// clones.
		game.Run ("hit player trackonefalse");
		Assert.False (Active ("trackone"));
		Assert.True (Active ("trackthree"));
		Assert.Equal (Find ("trackthreepos").transform.position.z, Find ("trackthree").transform.position.z);
		Assert.Equal (enemies + 8, Count ("enemy(Clone)"));
		Assert.Equal (6, Count ("coin(Clone)"));
		game.Run ("hit player tracktwofalse");
		Assert.True (Active ("track4") && !Active ("tracktwo"));
		game.Run ("hit player trakcthreefalse");
		Assert.True (Active ("tracktwo") && !Active ("trackthree"));
		game.Run ("hit player trackfourfalse");
		Assert.True (Active ("trackone") && !Active ("tracktwo"));
		Assert.Equal (15, Count ("coin(Clone)"));
	}

	[Fact]
	public void PickUpsDeathAndRevive ()
	{
		Game game = Ride ();
		// "hit death X" makes death touch X. A coin adds 1 to totalcoins, fills coinbar to 0.02
		// (one fiftieth) and removes the picked coin.
		game.Run ("hit death coin");
		Assert.Equal (1, Prefs ("totalcoins"));
		Assert.Contains ("fill=0.02 ", game.Run ("show coinbar"));
		Assert.Equal (0, Count ("coin"));
		// The magnet turns on, hides its renderer, and is off again within three seconds.
		game.Run ("hit death magnet");
		Assert.True (coinrotate.magnet);
		Assert.Contains ("renderer[enabled=False", game.Run ("show magnet"));
		game.Run ("wait 3");
		Assert.False (coinrotate.magnet);
		// A gem raises the gems from 3 to 4, and a rock ends the run with the death panel. The
		// reward revive costs a gem (4 back to 3), shows the shield and clears the death flag.
		game.Run ("hit death gem");
		Assert.Equal (4, Prefs ("totalgems"));
		game.Run ("hit death rock");
		Assert.True (Active ("deathpanel") && !Active ("gameplay"));
		Assert.Contains ("death=True", game.Run ("show horse"));
		Assert.Contains ("death=True", game.Run ("show ArcherAnim"));
		game.Run ("click death.clickonreward");
		Assert.Equal (3, Prefs ("totalgems"));
		Assert.True (Active ("gameplay") && Active ("sheildparticle") && !Active ("deathpanel"));
		Assert.Contains ("death=False", game.Run ("show horse"));
	}

	[Fact]
	public void BowShowsAndShootsArrows ()
	{
		Game game = Ride ();
		// showarrow and hidearrow toggle the dummy. instantiatearrow spawns a clone that moves
		// more than 50 units in a second and is gone within five.
		game.Run ("click archerbow.showarrow");
		Assert.True (Active ("arrowdummy"));
		game.Run ("click archerbow.hidearrow");
		Assert.False (Active ("arrowdummy"));
		game.Run ("click archerbow.instantiatearrow");
		Transform arrow = Find ("arrowprefab(Clone)").transform;
		Vector3 start = arrow.position;
		game.Run ("wait 1");
		Assert.True ((arrow.position - start).magnitude > 50);
		game.Run ("wait 4");
		Assert.Equal (0, Count ("arrowprefab(Clone)"));
	}

	[Fact]
	public void CamerasFollowOrbitShakeAndTurn ()
	{
		Game game = Ride ();
		game.Run ("wait 3");
		Vector3 player = Find ("player").transform.position, camera = Find ("gameplaycam").transform.position;
		// After three seconds the gameplay camera trails the player by 10 on z and sits 5 above.
		Assert.InRange (player.z - camera.z, 9.9f, 10.1f);
		Assert.InRange (camera.y - player.y, 4.9f, 5.1f);

		// A left at the edge moves cam for a moment; within 0.35 s it is back at exactly its
		// earlier position.
		game.Run ("key LeftArrow", "key LeftArrow");
		Vector3 cam = Find ("cam").transform.position;
		game.Run ("wait 0.05");
		Assert.NotEqual (cam, Find ("cam").transform.position);
		game.Run ("wait 0.3");
		Assert.Equal (cam, Find ("cam").transform.position);

		// With deathcam at (10, 0, 10), two seconds of game over leave it at yaw 270.
		Find ("deathcam").transform.position = new Vector3 (10, 0, 10);
		game.Run ("click death.gameover", "wait 2");
		Assert.Contains ("rot=(0, 270, 0)", game.Run ("show deathcam"));

		// Repeated from a new ride, with the first two children of mytargets destroyed and the
		// camera at (10, 0, 30); the expected yaw is again 270.
		game = Ride ();
		Transform targets = Find ("mytargets").transform;
		UnityEngine.Object.Destroy (targets.GetChild (0).gameObject);
		UnityEngine.Object.Destroy (targets.GetChild (1).gameObject);
		Find ("deathcam").transform.position = new Vector3 (10, 0, 30);
		Assert.Contains ("rot=(0, 270, 0)", game.Run ("wait 0.1", "click death.gameover", "wait 2", "show deathcam"));

		// In a new game the menu camera orbits: 4.5 s later its (x, z) has become (z, −x), a
		// quarter turn about y, within 0.05.
		game = new Game ();
		game.Run ("wait 4.1");
		Vector3 orbit = Find ("mainmenucam").transform.position;
		game.Run ("wait 4.5");
		Vector3 turned = Find ("mainmenucam").transform.position;
		Assert.InRange (turned.x - orbit.z, -0.05f, 0.05f);
		Assert.InRange (turned.z + orbit.x, -0.05f, 0.05f);
	}

	[Fact]
	public void EnemiesSpawnAndSceneryMoves ()
	{
		Game game = Ride ();
		// Three seconds add one enemy and move the environment back 900 (5 × 180), checked to one
		// decimal.
		int enemies = Count ("enemy(Clone)");
		float z = Find ("envirnoment").transform.position.z;
		game.Run ("wait 3");
		Assert.Equal (enemies + 1, Count ("enemy(Clone)"));
		Assert.Equal (z - 5 * 180, Find ("envirnoment").transform.position.z, 1);
	}

	[Fact]
	public void RunShowsTheChosenHorseSkins ()
	{
		Game game = Menu ();
		// ARCHER 2 skins the run's horse with horsecolor[2], and horseselected 3 skins the ragdoll
		// with horseimages[3].
		PlayerPrefs.SetInt ("ARCHER", 2);
		PlayerPrefs.SetInt ("horseselected", 3);
		game.Run ("click MenuManager.Play", "wait 0.1");
		Assert.Contains ("texture=horsecolor[2]]", game.Run ("show horse"));
		Assert.Contains ("texture=horseimages[3]]", game.Run ("show ragdoll"));
	}

	[Fact]
	public void HorseSoundsPlayOnAnimationEvents ()
	{
		Game game = Ride ();
		// Each animation-event method, given 0.5, plays its clip as a one-shot on abc.
		foreach (var (method, clip) in new [] { ("playjump", "horsejump"), ("playwin", "horsewinning"), ("playturn", "horseturn"),
			("playkhur1", "khur1"), ("playkhur2", "khur2"), ("playkhur3", "khur3"), ("playkhur4", "khur4") })
			Assert.Contains ($"oneshot={clip}]", game.Run ($"click horsesounds.{method} 0.5", "show abc"));
	}

	[Fact]
	public void FrameRateLabel ()
	{
		// At 60 fps a frame takes 1000 / 60 ≈ 16.7 ms, which the label reports from the stub's
		// fixed unscaledDeltaTime of 1/60 s.
		Assert.Contains ("label 16.7 ms (60 fps)", Ride ().Run ("wait 1", "show"));
	}

	[Fact]
	public void PickUpEffectDestroysItself ()
	{
		Game game = Ride ();
		// The pickup effect still exists 0.4 s after a coin is taken and is gone by 0.55 s.
		game.Run ("hit death coin", "wait 0.4");
		Assert.Equal (1, Count ("coinpickparticle(Clone)"));
		game.Run ("wait 0.15");
		Assert.Equal (0, Count ("coinpickparticle(Clone)"));
	}

	[Fact]
	public void SecondHorseControllerRunsItsLanes ()
	{
		Game game = new Game ();
		// In the horse2 scene the horse rests at (99, 15.85, -64.5) after 20 s. Lanes lie along z:
		// one left reaches -64.18, two rights -64.784, and a bump against rola returns it to
		// -64.5.
		game.Run ("scene horse2", "wait 20");
		Transform horse = Find ("horsecontroller2").transform;
		Assert.Equal (new Vector3 (99, 15.85f, -64.5f), Rounded (horse.position));
		game.Run ("key LeftArrow");
		Assert.Contains ("turnl=True", game.Run ("show horsecontroller2"));
		Assert.Contains ("turnl=False", game.Run ("wait 0.3", "show horsecontroller2"));
		game.Run ("wait 15");
		Assert.Equal (-64.18f, Rounded (horse.position).z);
		game.Run ("key RightArrow", "key RightArrow", "wait 15");
		Assert.Equal (-64.784f, Rounded (horse.position).z);
		game.Run ("bump horsecontroller2 rola", "wait 15");
		Assert.Equal (-64.5f, Rounded (horse.position).z);
		// UpArrow lifts the horse above 15.85 and it settles back there.
		game.Run ("key UpArrow", "wait 0.6");
		Assert.True (horse.position.y > 15.851f);
		game.Run ("wait 15");
		Assert.Equal (15.85f, Rounded (horse.position).y);
		// A downward swipe (y 700 to 200) ducks for under 0.75 s, and then running resumes.
		game.Run ("swipe 500 700 500 200");
		Assert.Contains ("down=True", game.Run ("show horsecontroller2"));
		string ducked = game.Run ("wait 0.75", "show horsecontroller2");
		Assert.Contains ("down=False", ducked);
		Assert.Contains ("running=True", ducked);
		// Accelerating leaves platformBackSpeed at 3.5, and B plus two brake clicks leave it at 2.
		game.Run ("key F", "click horsecontroller2.clickonaccelerate");
		Assert.Equal (3.5f, horsecontroller2.platformBackSpeed);
		game.Run ("key B", "click horsecontroller2.clickonbrake", "click horsecontroller2.clickonbrake");
		Assert.Equal (2f, horsecontroller2.platformBackSpeed);
	}

	/// <summary>
	/// Rounds each axis to three decimals so that float drift does not break exact Vector3
	/// equality.
	/// </summary>
	static Vector3 Rounded (Vector3 v) =>
		new Vector3 ((float)System.Math.Round (v.x, 3), (float)System.Math.Round (v.y, 3), (float)System.Math.Round (v.z, 3));

	[Fact]
	public void SwipeTestPointsTheSwipe ()
	{
		Game game = new Game ();
		// A swipe 200 to the right (x 300 to 500) turns the indicator to yaw 90 and labels the
		// vector (200, 0).
		game.Run ("scene horse2", "swipe 300 300 500 300");
		Assert.Contains ("rot=(0, 90, 0)", game.Run ("show directrionIndication"));
		Assert.Contains ("label Swipe Vector:(200.0, 0.0)", game.Run ("show"));
	}

	[Fact]
	public void CurvedWorldRecyclesChunksAndCars ()
	{
		Game game = new Game ();
		game.Run ("scene curvedworld", "wait 0.05");
		// Three cars spawn with z between 136 and 240, and chunks move back 10 a second.
		Assert.Equal (3, Count ("car(Clone)"));
		Assert.All (Engine.objects.Where (o => o.name == "car(Clone)"), car => Assert.InRange (car.transform.position.z, 136, 240));
		float z = Find ("chunks[1]").transform.position.z;
		game.Run ("wait 1");
		Assert.Equal (z - 10, Find ("chunks[1]").transform.position.z, 3);
		// After about 10.25 s the first chunk has been recycled to z 190–200.
		game.Run ("wait 9.2");
		Assert.InRange (Find ("chunks[0]").transform.position.z, 190, 200);
		Runner_Car car = Find ("car(Clone)").GetComponent<Runner_Car> ();
		// DestroyCar removes the named car, so its component tests false as a destroyed object,
		// and a new car spawns in the same z range.
		game.Run ("click Runner_SceneManager.DestroyCar car(Clone)", "wait 0.05");
		Assert.False (car);
		Assert.Equal (3, Count ("car(Clone)"));
		Assert.InRange (Engine.objects.Last (o => o.name == "car(Clone)").transform.position.z, 136, 240);
	}

	[Fact]
	public void AdsShowBannersInterstitialsAndRewards ()
	{
		Game game = new Game ();
		// Ads are started 1.1 s in. The first rewarded click prints no show, the second shows one,
		// and after a third click the menu reward still adds 20 coins to an empty total.
		game.Run ("wait 1.1");
		Assert.Contains ("ads: banner Banner at TOP_CENTER", game.Run ("click AdsManager.ShowBannerAtTopCenter"));
		Assert.Contains ("ads: banner removed", game.Run ("click AdsManager.HideBanner"));
		// Exactly one interstitial line is printed.
		Assert.Single (game.Run ("click AdsManager.ShowInterstitial").Split ('\n'), l => l == "ads: AdMob interstitial shown");
		Assert.DoesNotContain ("shown", game.Run ("click AdsManager.ShowAdmobRewardedVideo"));
		Assert.Contains ("ads: AdMob rewarded video shown", game.Run ("click AdsManager.ShowAdmobRewardedVideo"));
		game.Run ("click AdsManager.ShowAdmobRewardedVideo", "wait 4");
		game.Run ("click MenuManager.RewardedAd");
		Assert.Equal (20, Prefs ("totalcoins"));
	}
}
