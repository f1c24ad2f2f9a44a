using System.Linq;
using UnityEngine;
using Xunit;

public class CoinTests {
	[Fact]
	public void BustBukvaPlacesTheNextRightLetterForThreeCoins() {
		GameManager gm = Play.Start();
		gm.Tap("StartGame");

		gm.Tap("BustBukva");

		Assert.Equal(gm.completeWord.Substring(0, 1), gm.Slots());
		// A new player has 49 coins and a letter hint costs 3: 49 − 3 = 46.
		Assert.Equal("46", gm.Text_Money.text);

		// With only 3 coins left the hint is refused: the coin panel animates and the money and
		// slots stay as they were.
		gm.money = 3;
		gm.Tap("BustBukva");

		Assert.Equal("InfoMoney", gm.AR_PnMomey.state);
		Assert.Equal(3, gm.money);
		Assert.Equal(gm.completeWord.Substring(0, 1), gm.Slots());
	}

	[Fact]
	public void BustLevelFillsTheAnswerForNineCoinsAndTurnsThePictureUpright() {
		GameManager gm = Play.Start();
		gm.Tap("StartGame");
		Assert.NotEqual(0f, gm.Level_Image.transform.eulerAngles.z);

		gm.Tap("BustLevel");

		Assert.Equal(gm.completeWord, gm.Slots());
		Assert.True(gm.questions[gm.level].win);
		// Solving the level costs 9 coins: 49 − 9 = 40.
		Assert.Equal("40", gm.Text_Money.text);
		Assert.Equal(0f, gm.Level_Image.transform.eulerAngles.z);
	}

	[Fact]
	public void ProgressOutlivesTheRun() {
		string folder = Play.NewFolder();
		GameManager gm = Play.Start(folder);
		gm.Tap("StartGame");
		gm.Spell(gm.completeWord);
		gm.Tap("NewLevel");
		gm.Spell(gm.completeWord);
		string[] won = Won(gm);
		gm.Tap("AppQuit");

		gm = Play.Start(folder);

		// Two wins put the player on the third level, with 7 + 7 = 14 points and 49 + 3 + 3 = 55
		// coins.
		Assert.Equal("Level \n3/6", gm.Level_Number.text);
		Assert.Equal("14", gm.Text_Record.text);
		Assert.Equal("55", gm.Text_Money.text);
		// Each start shuffles the questions anew: the wins stay with the questions that were solved.
		Assert.Equal(won, Won(gm));
		Assert.Equal(won, Won(Play.Start(folder)));
		Assert.Equal(won, Won(Play.Start(folder)));
	}

	static string[] Won(GameManager gm) {
		return gm.questions.Where(q => q.win).Select(q => q.Question).OrderBy(q => q).ToArray();
	}

	[Fact]
	public void APlayerWithWinsButNoSavedCoinsStartsWithNone() {
		string folder = Play.NewFolder();
		GameManager gm = Play.Start(folder);
		gm.Tap("StartGame");
		gm.Tap("BustLevel");
		gm.Tap("AppQuit");

		gm = Play.Start(folder);

		// The restart finds wins but no saved coins, so it shows 0 rather than a new player's 49.
		Assert.Equal("0", gm.Text_Money.text);
	}

	[Fact]
	public void TheFifthTypedWinOpensTheRatePanel() {
		GameManager gm = Play.Start();
		gm.Tap("StartGame");
		for (int n = 1; n <= 4; n++) {
			gm.Spell(gm.completeWord);
			gm.Tap("NewLevel");
		}
		Assert.False(gm.Pn_Rate.activeSelf);

		gm.Spell(gm.completeWord);

		Assert.True(gm.Pn_Rate.activeSelf);
	}

	[Fact]
	public void MoneyTextAddsTheLevelsPointsAndOneCoin() {
		GameManager gm = Play.Start();

		gm.Tap("MoneyText");

		// MoneyText adds the level's 7 points and one coin: 49 + 1 = 50.
		Assert.Equal("7", gm.Text_Record.text);
		Assert.Equal("50", gm.Text_Money.text);
	}
}
