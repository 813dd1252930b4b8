/*
 * Drives the game end to end through the Example host, as lines of standard input would, and
 * checks the status line and console output that each command produces. Launch resets the statics
 * that outlive an Example (saved values, the store controller and the payment flag) before
 * building a fresh menu scene, and Play captures everything logged. Most tests first walk to level
 * one with ToLevelOne, then shoot, wait and press buttons, so each step depends on the frames run
 * before it.
 */
using System;
using System.IO;
using System.Reflection;
using CompleteProject;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Startbutton loads scene2 at the end of its frame, so the level's objects exist but have not
	/// yet run Start.
	/// </summary>
	private static readonly string[] ToLevelOne = { "PlayOnClick", "Equip", "Equip1", "Level1OnClick", "Startbutton" };
	/// <summary>
	/// Seven bare shots miss and spend all seven bullets the level starts with, ending it through
	/// GameOverBullet with both bottles standing.
	/// </summary>
	private static readonly string[] SevenMisses = { "shoot", "shoot", "shoot", "shoot", "shoot", "shoot", "shoot" };

	// A new launch with no saved progress; Unity would start it with fresh statics.
	private static Example Launch()
	{
		PlayerPrefs.DeleteAll();
		// The controller is static, so without this a new Example would find the store already
		// initialized by an earlier test.
		typeof(IAPurchase).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		UnityPurchasing.takesPayment = false;
		return new Example();
	}

	// Runs the commands; returns what they logged, then the line shown after the last.
	private static string Play(Example game, params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		string shown = null;
		foreach (string command in commands)
		{
			shown = game.Run(command);
		}
		Console.SetOut(console);
		// The log comes first, so StartsWith checks what the commands printed and EndsWith checks
		// the last status line.
		return log + shown;
	}

	[Fact]
	public void HudFollowsSavedValuesAndDeleteClearsThem()
	{
		Example game = Launch();
		PlayerPrefs.SetInt("Coins", 70);
		PlayerPrefs.SetInt("Apples", 4);
		Assert.Contains("| coins :70 apples :4", Play(game, "wait 0.1"));
		Assert.Equal(1f / 24, GameManager.Instance.ExpImage.fillAmount);
		Assert.Contains("| coins :0 apples :0", Play(game, "key Delete"));
	}

	[Fact]
	public void MenusOpenTheirPanelsAndQuitYesEnds()
	{
		Example game = Launch();
		string[] steps = { "PlayOnClick", "Weaponpanel", "Equip", "Environment", "Equip1", "LevelPanel", "BackLevels", "Environment",
			"Equip2", "LevelPanel", "BackLevels", "Environment", "Equip3", "LevelPanel", "BackLevels", "Environment", "BackEnviron", "Weaponpanel",
			"BackWeapon", "MainMenu", "setting", "settingpanel", "settingBack", "MainMenu", "QuitButton", "QuitPanel", "QuitNo", "MainMenu" };
		// Steps go in pairs: a button, then the one panel that must be the only one shown after
		// it.
		for (int i = 0; i < steps.Length; i += 2)
		{
			Assert.StartsWith("Menu | " + steps[i + 1] + " |", game.Run(steps[i]));
		}
		Play(game, "QuitButton", "QuitYes");
		Assert.True(game.quit);
	}

	[Fact]
	public void LevelPagesPlayTheirSlides()
	{
		Example game = Launch();
		string[] slides = { "nw1", "bw1", "nw2", "bw2", "nw3", "bw3" };
		for (int i = 0; i < slides.Length; i++)
		{
			Assert.StartsWith("Animation " + slides[i], Play(game, "AR" + (i + 1) + "LevlPanel"));
		}
	}

	[Fact]
	public void OnlyUnlockedLevelsCanBeChosenAndAnOlderWinUnlocksNothing()
	{
		Example game = Launch();
		PlayerPrefs.SetInt("UnlockedLevels", 3);
		// Level4OnClick is refused because only three buttons are interactable, so the level panel
		// stays.
		Assert.EndsWith("Menu | LevelPanel | coins :0 apples :0 bullets :0 countdown  | levels unlocked 3", Play(game, "PlayOnClick", "Equip", "Equip1", "Level4OnClick"));
		Assert.Contains("Menu | LevelDESC | coins :0 apples :0 bullets :7", Play(game, "Level1OnClick"));
		Assert.Contains("scene2 | GamePanel Loading |", Play(game, "Startbutton"));
		Assert.EndsWith("levels unlocked 3", Play(game, "shoot 0", "shoot 1", "wait 1", "ContinuONclick"));
	}

	[Fact]
	public void AShotSpendsABulletAndAHitBottleGoesAndPays()
	{
		Example game = Launch();
		Play(game, ToLevelOne);
		// The second shot at bottle 0 finds it inactive, so SendMessage does nothing, yet the
		// press still costs a bullet: 7 - 2 = 5.
		Assert.Contains("bullets :5 countdown 38", Play(game, "shoot 0", "shoot 0", "wait 1"));
		Assert.Equal(1, LevelManager.Instance.levelBottles);
		Assert.Equal("20", GameManager.Instance.Playercoins.text);
	}

	[Fact]
	public void LevelOneWonWithThreeStarsUnlocksLevelTwo()
	{
		Example game = Launch();
		Play(game, ToLevelOne);
		// The unlocked count changes only in UNLOCKLevel's OnEnable, so it stays 1 until
		// ContinuONclick has run.
		Assert.EndsWith("scene2 | CompletePanel threestar win3 Loading | coins :340 apples :3 bullets :5 countdown 39 | levels unlocked 1",
			Play(game, "shoot 0", "shoot 1", "wait 1.5"));
		Assert.EndsWith("| levels unlocked 2", Play(game, "ContinuONclick"));
		// A later win with no star shows none of the earlier stars.
		Play(game, "Level2OnClick", "Startbutton", "wait 25");
		Assert.Contains("scene2 | CompletePanel Loading | coins :340 apples :3", Play(game, "shoot 0", "shoot 1", "shoot 2", "wait 1"));
	}

	// The time left at the last hit is 15, 10 or 5 seconds.
	[Theory]
	[InlineData("24.96875", "CompletePanel twostar win2 Loading | coins :240 apples :2")]
	[InlineData("29.96875", "CompletePanel onestar win1 Loading | coins :140 apples :1")]
	[InlineData("34.96875", "CompletePanel Loading | coins :0 apples :0")]
	public void RewardFollowsTheTimeLeft(string wait, string shown)
	{
		// 24.96875 seconds is 799 frames; the shoot 0 frame makes 800, bringing the level's 40
		// seconds down to exactly 15, and the shoot 1 hit lands before that frame's Update, which
		// then leaves the time alone.
		Example game = Launch();
		Play(game, ToLevelOne);
		Assert.Contains(shown, Play(game, "wait " + wait, "shoot 0", "shoot 1", "wait 1"));
	}

	[Fact]
	public void WithBottlesLeftTimeEndsInGameOverAndBulletsInGameOverBullet()
	{
		Example game = Launch();
		Play(game, ToLevelOne);
		// 40 seconds is 1280 frames; the clock reaches 0 with both bottles up, so GameOver runs
		// with no bullet spent.
		Assert.Contains("scene2 | FailedPanel Loading text2time | coins :0 apples :0 bullets :7 countdown 0", Play(game, "wait 40"));
		game = Launch();
		Play(game, ToLevelOne);
		Assert.Contains("scene2 | FailedPanel Loading text1Bull togetExtra Coinplus Watch Or |", Play(game, SevenMisses));
	}

	[Fact]
	public void AHitOnTheLastBottleWithTheLastBulletWins()
	{
		Example game = Launch();
		Play(game, ToLevelOne);
		Play(game, "shoot", "shoot", "shoot", "shoot", "shoot", "shoot 0");
		// Six presses leave one bullet; the last one hits the last bottle, and LevelManager
		// returns on zero bottles before its bullet check, so this is a win.
		Assert.Contains("scene2 | CompletePanel threestar win3 Loading | coins :340 apples :3 bullets :0", Play(game, "shoot 1", "wait 1"));
	}

	[Theory]
	[InlineData(499, "FailedPanel Loading text1Bull togetExtra Coinplus Watch Or | coins :499")]
	[InlineData(500, "FailedPanel Loading Congrats Contin | coins :0")]
	public void CointwoPaysFiveHundredCoinsOrDoesNothing(int coins, string shown)
	{
		// 500 coins is the price: 499 leaves the failed panel as it was, while 500 spends them all
		// for the Congrats panel.
		Example game = Launch();
		PlayerPrefs.SetInt("Coins", coins);
		Play(game, ToLevelOne);
		Play(game, SevenMisses);
		Assert.Contains(shown, Play(game, "cointwo"));
	}

	[Fact]
	public void AfterALossAWatchedVideoThenCoinresumeGiveThreeBulletsAndPlayGoesOn()
	{
		Example game = Launch();
		Play(game, ToLevelOne);
		Play(game, SevenMisses);
		Assert.Contains("FailedPanel Loading text1Bull togetExtra Coinplus Watch Or videonot |", Play(game, "VideoOnClick"));
		Assert.Contains("FailedPanel Loading text1Bull togetExtra Coinplus Watch Or |", Play(game, "VideoNot"));
		AdsManager.Instance.videoWatched = true;
		Assert.Contains("FailedPanel Loading Congrats Contin |", Play(game, "VideoOnClick"));
		Assert.Contains("GamePanel Loading | coins :0 apples :0 bullets :3", Play(game, "coinresumeOnClick"));
		Play(game, "shoot");
		Assert.Equal(2, GameManager.Instance.BulletNum);
	}

	[Fact]
	public void PauseHoldsTheCountdownUntilResume()
	{
		Example game = Launch();
		Play(game, ToLevelOne);
		// PausePanel replaces GamePanel, so LevelManager's Update returns early and the countdown
		// holds at 39 for all five seconds.
		Assert.Contains("scene2 | PausePanel Loading | coins :0 apples :0 bullets :7 countdown 39 |", Play(game, "wait 1", "Paused", "wait 5"));
		Assert.Contains("scene2 | Loading |", Play(game, "Resume"));
		// 0.25 seconds is 8 frames, enough for the game panel to return and the clock to drop
		// below 39.
		Assert.Contains("scene2 | GamePanel Loading | coins :0 apples :0 bullets :7 countdown 38 |", Play(game, "wait 0.25"));
	}

	[Fact]
	public void AfterALevelNextReloadAndHome()
	{
		Example game = Launch();
		Play(game, ToLevelOne);
		Play(game, "shoot 0", "shoot 1", "wait 1.5");
		Assert.Contains("scene2 | threestar LevelDESC win3 Loading |", Play(game, "Next"));
		Assert.Equal(1, GameManager.Instance.levelNum);
		Play(game, "Startbutton", "shoot", "shoot", "shoot", "shoot", "shoot");
		Assert.Contains("scene2 | threestar GamePanel LevelDESC win3 Loading togetExtra Coinplus Watch Or | coins :340 apples :3 bullets :5", Play(game, "Reload", "wait 0.1"));
		Assert.Contains("Menu | MainMenu threestar", Play(game, "HomeOnClick"));
		// Next after the last level goes back to the level choice.
		PlayerPrefs.SetInt("UnlockedLevels", 24);
		Play(game, "PlayOnClick", "Equip", "Equip1", "Level24OnClick", "Startbutton");
		// Shooting bottles 0 to 14 needs level 24 to have at least 15 bottles; a higher index
		// makes Run throw.
		for (int i = 0; i < 15; i++)
		{
			Play(game, "shoot " + i);
		}
		Assert.Contains("scene2 | LevelPanel threestar win3 Loading", Play(game, "wait 1.5", "Next"));
	}

	[Fact]
	public void PanelsShowAdsThroughTheAdManager()
	{
		Example game = Launch();
		Assert.StartsWith("No ad shown here", Play(game, "setting"));
	}

	[Fact]
	public void MoreGamesOpensTheDeveloperPageAndShareSharesTheStorePage()
	{
		Example game = Launch();
		Assert.StartsWith("OpenURL https://play.google.com/store/apps/developer?id=", Play(game, "MoreGames"));
		Assert.Contains("https://play.google.com/store/apps/details?id=", Play(game, "Share"));
	}

	[Fact]
	public void StoreIsNotReadyBeforeStartThenAnswersUnpaidAndRestoresOnApple()
	{
		Example game = Launch();
		// The first press comes before any frame has run Start; by the second press, one frame has
		// passed, and the stub declines the payment.
		Assert.StartsWith("BuyProductID FAIL. Not initialized.", Play(game, "BuyConsumable"));
		string unpaid = Play(game, "BuyConsumable");
		Assert.Contains("PaymentDeclined", unpaid);
		Assert.Contains("| coins :0 apples :0", unpaid);
		Assert.Contains("Not supported on this platform", Play(game, "RestorePurchases"));
		// Restoring is refused on the stub's default Linux platform; as an iPhone player, the
		// stub's RestoreTransactions answers true.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Contains("RestorePurchases continuing: True", Play(game, "RestorePurchases"));
		game = Launch();
		Assert.StartsWith("RestorePurchases FAIL. Not initialized.", Play(game, "RestorePurchases"));
	}

	[Fact]
	public void APaidPurchaseCreditsOnceAndAnUnknownProductNothing()
	{
		Example game = Launch();
		UnityPurchasing.takesPayment = true;
		Assert.Contains("| coins :1000 apples :0", Play(game, "wait 0.1", "BuyConsumable"));
		Assert.Contains("| coins :1000 apples :50", Play(game, "BuyNonConsumable"));
		Assert.Contains("| coins :1000 apples :50", Play(game, "BuySubscription"));
		// A product id that is not in the catalog leaves coins and apples as they were.
		game.store.ProcessPurchase(new PurchaseEventArgs(new Product("unknown", "unknown")));
		Assert.Contains("| coins :1000 apples :50", Play(game, "wait 0.1"));
	}
}
