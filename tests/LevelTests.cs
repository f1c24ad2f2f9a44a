using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelTests {
	[Fact]
	public void StartRestoresProgressAndBuildsTheFirstUnsolvedLevel() {
		string folder = Play.NewFolder();
		Application.persistentDataPath = folder;
		PlayerPrefs.SetInt("Record", 12);
		PlayerPrefs.SetInt("Money", 20);
		var saved = new DataBaseClass();
		// Levels 0 and 1 are won, so the first unsolved one is the third, "3/6".
		saved.data.Add(new DataBaseClass.DataBase { win = true, level = 0 });
		saved.data.Add(new DataBaseClass.DataBase { win = true, level = 1 });
		DataBaseWork.SaveData(saved);

		GameManager gm = Play.Start(folder);

		Assert.Equal(6, gm.questions.Length);
		Assert.Equal("Level \n3/6", gm.Level_Number.text);
		Assert.False(gm.questions[gm.level].win);
		Assert.Equal("20", gm.Text_Money.text);
		Assert.Equal("12", gm.Text_Record.text);
		Assert.Equal("Record: 12", GameObject.Find("Text_Record_Start").GetComponent<Text>().text);
		Assert.Equal(gm.completeWord.Length, gm.Display_roditel.childCount);
		// The keyboard always has 21 keys, whatever the length of the answer, and holds every
		// letter of it.
		Assert.Equal(21, gm.Klava_roditel.childCount);
		Assert.All(gm.completeWord, c => Assert.Contains(c, gm.klava));
		Assert.True(gm.google_play);
		Assert.True(Advertisement.IsReady("rewardedVideo"));
	}

	[Fact]
	public void NewPlayerStartsWith49CoinsAndNoRecord() {
		GameManager gm = Play.Start();

		Assert.Equal("49", gm.Text_Money.text);
		Assert.Equal("Record: 0", GameObject.Find("Text_Record_Start").GetComponent<Text>().text);
		Assert.False(gm.Pn_Game.activeSelf);
	}

	[Fact]
	public void StartGameShowsTheGameAndRequestsTheBanner() {
		GameManager gm = Play.Start();

		string shown = Play.Output(() => gm.Tap("StartGame"));

		Assert.True(gm.Pn_Game.activeSelf);
		Assert.Contains("Banner loaded", shown);
	}

	[Fact]
	public void TheRightWordWinsTheLevel() {
		GameManager gm = Play.Start();
		gm.Tap("StartGame");

		gm.Spell(gm.completeWord);

		Assert.Equal("Молодец +3", GameObject.Find("Text_Molodec").GetComponent<Text>().text);
		// A win pays 3 coins (49 + 3 = 52) and the level's 7 points, which are saved at once as
		// Record.
		Assert.Equal(52, gm.money);
		Assert.Equal("7", gm.Text_Record.text);
		Assert.True(gm.questions[gm.level].win);
		Assert.Equal(7, PlayerPrefs.GetInt("Record"));
		// After a win every tile's animation runs at normal speed again.
		Assert.All(Enumerable.Range(0, 20), i => Assert.Equal(1f, gm.RTRoditel.GetChild(i).GetComponent<Animator>().speed));
	}

	[Fact]
	public void AWrongWordClearsTheLastSlot() {
		GameManager gm = Play.Start();
		gm.Tap("StartGame");
		string wrong = gm.Wrong();

		gm.Spell(wrong);

		Assert.Equal(wrong.Substring(0, wrong.Length - 1), gm.Slots());
		// An emptied slot shows as '0' in enterCharacters.
		Assert.Equal('0', gm.enterCharacters.Last());
		Assert.False(gm.questions[gm.level].win);
		Assert.Equal(49, gm.money);
	}

	[Fact]
	public void ASlotGivesItsLetterBackUntilTheLevelIsWon() {
		GameManager gm = Play.Start();
		gm.Tap("StartGame");
		gm.Spell(gm.completeWord.Substring(0, 2));
		// This is the key whose letter filled slot 0; tapping the slot sends the letter back to
		// it.
		int key = gm.DisplayBukva[0].GetComponent<bukva>().index_bukva;

		gm.Tap("slot 0");

		// The remaining letters move up, so the one slot left holds the answer's second letter.
		Assert.Equal(gm.completeWord.Substring(1, 1), gm.Slots());
		Assert.Equal("uvel", gm.KlavaChars[key].GetComponent<Animator>().state);
		gm.Spell(gm.completeWord.Substring(0, 1) + gm.completeWord.Substring(2));
		Assert.True(gm.questions[gm.level].win);

		// Once the level is won, tapping a slot no longer takes its letter back.
		gm.Tap("slot 0");

		Assert.Equal(gm.completeWord, gm.Slots());
	}

	[Fact]
	public void TilesCostAPointEachAndAtMostSevenALevel() {
		GameManager gm = Play.Start();
		gm.Tap("StartGame");

		gm.Tap("tile 3");

		Assert.False(gm.RTRoditel.GetChild(3).GetComponent<Image>().enabled);
		// A tile costs one of the level's 7 points: 7 → 6. Six more taps use up the rest, so the
		// seventh extra tap, tile 16, is refused and that tile stays visible.
		Assert.Equal(6, gm.record_add);
		for (int i = 0; i < 7; i++) {
			gm.Tap("tile " + (10 + i));
		}
		Assert.Equal(0, gm.record_add);
		Assert.True(gm.RTRoditel.GetChild(16).GetComponent<Image>().enabled);
	}

	[Fact]
	public void NewLevelGoesToTheNextUnsolvedQuestionThenTheWinPanelThenANewRun() {
		GameManager gm = Play.Start();
		gm.Tap("StartGame");
		for (int n = 1; n <= 6; n++) {
			Assert.Equal("Level \n" + n + "/6", gm.Level_Number.text);
			Assert.Equal(gm.completeWord.Length, gm.Display_roditel.childCount);
			// Every level starts with all its slots empty.
			Assert.Equal(Enumerable.Repeat("", gm.completeWord.Length), gm.DisplayBukva.Select(d => d.GetComponent<bukva>().textbukv.text));
			gm.Spell(gm.completeWord);
			gm.Tap("NewLevel");
		}

		Assert.True(gm.Pn_Win.activeSelf);
		Assert.Equal(gm.record + " score!", GameObject.Find("Text_Win").GetComponent<Text>().text);
		// After the sixth win the score goes to the win panel and is saved as RecordWin.
		Assert.Equal(gm.record, PlayerPrefs.GetInt("RecordWin"));

		gm.Tap("StartGame");

		Assert.False(gm.Pn_Win.activeSelf);
		// A new run clears the wins and the score and starts again at level 1.
		Assert.Equal(0, gm.CoutWinLevel());
		Assert.Equal("0", gm.Text_Record.text);
		Assert.Equal("Level \n1/6", gm.Level_Number.text);
		Assert.Equal(21, gm.Klava_roditel.childCount);
	}
}
