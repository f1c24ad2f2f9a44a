using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {
	[Fact]
	public void BackStartShowsTheStartPanelAndHidesTheBanner() {
		GameManager gm = Play.Start();
		gm.Tap("StartGame");
		// The start panel is hidden first, so the check below proves that BackStart shows it.
		gm.Pn_Start.SetActive(false);

		string shown = Play.Output(() => gm.Tap("BackStart"));

		Assert.True(gm.Pn_Start.activeSelf);
		Assert.False(gm.Pn_Game.activeSelf);
		Assert.Contains("Banner hidden", shown);
	}

	[Fact]
	public void NoSoundTurnsTheVolumeOffAndOn() {
		GameManager gm = Play.Start();
		Image button = GameObject.Find("ImageSound").GetComponent<Image>();

		gm.Tap("NoSound");

		Assert.Equal(0f, gm.audio_src.volume);
		Assert.Same(gm.buttonSprites[0], button.sprite);

		gm.Tap("NoSound");

		Assert.Equal(1f, gm.audio_src.volume);
		Assert.Same(gm.buttonSprites[1], button.sprite);
	}

	[Fact]
	public void StartSpeedPlaysTheStartAnimationBackwardsThenForwardsWithItsSound() {
		GameManager gm = Play.Start();
		// The clip is cleared so the checks can tell which call sets the sound: only the forward
		// play does.
		gm.audio_src.clip = null;

		gm.Tap("StartSpeed");

		Assert.Equal("miki", gm.StartMult.state);
		// The first call plays the animation backwards at speed −1, and the second plays it
		// forwards at 1.
		Assert.Equal(-1f, gm.StartMult.speed);
		Assert.Null(gm.audio_src.clip);

		gm.Tap("StartSpeed");

		Assert.Equal(1f, gm.StartMult.speed);
		Assert.Same(gm.MySound[0].SoundFile, gm.audio_src.clip);
	}

	[Fact]
	public void RateNowRatesForGoodAndOpensTheStorePage() {
		GameManager gm = Play.Start();
		gm.Pn_Rate.SetActive(true);

		string shown = Play.Output(() => {
			gm.Tap("RateNow");
			gm.Tap("OpenUrl https://example.org");
		});

		Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
		Assert.False(gm.Pn_Rate.activeSelf);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", shown);
		Assert.Contains("OpenURL https://example.org", shown);
	}

	[Fact]
	public void EscapeOpensTheExitPanelAndAppQuitSavesAndQuits() {
		GameManager gm = Play.Start();
		bool quit = false;
		Action onQuit = () => quit = true;

		gm.Tap("esc");

		Assert.True(gm.Pn_Exit.activeSelf);

		// Application.quitting is static, so the handler is removed in finally to keep it out of
		// other tests.
		Application.quitting += onQuit;
		try {
			gm.Tap("AppQuit");
		} finally {
			Application.quitting -= onQuit;
		}

		Assert.True(quit);
		// Quitting saves one entry for each of the 6 questions.
		Assert.Equal(6, DataBaseWork.GetData().data.Count);
	}
}
