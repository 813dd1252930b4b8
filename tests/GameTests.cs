using System.Reflection;
using CompleteProject;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class GameTests
{
	// A new launch with no saved progress; Unity would start it with fresh statics.
	private static Example Launch()
	{
		PlayerPrefs.DeleteAll();
		typeof(IAPurchase).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		UnityPurchasing.takesPayment = false;
		return new Example();
	}

	// Runs the commands and returns the line shown after the last.
	private static string Play(Example game, params string[] commands)
	{
		string shown = null;
		foreach (string command in commands)
		{
			shown = game.Run(command);
		}
		return shown;
	}

	private static readonly string[] ToLevelOne = { "PlayOnClick", "Equip", "Equip1", "Level1OnClick", "Startbutton" };

	[Fact]
	public void LevelOneWonWithThreeStarsUnlocksLevelTwo()
	{
		Example game = Launch();
		Play(game, ToLevelOne);
		Assert.Equal("scene2 | CompletePanel threestar win3 Loading | coins :340 apples :3 bullets :5 countdown 39 | levels unlocked 1",
			Play(game, "shoot 0", "shoot 1", "wait 1.5"));
		Assert.EndsWith("| levels unlocked 2", game.Run("ContinuONclick"));
	}
}
