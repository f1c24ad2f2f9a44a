using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ServiceTests {
	[Fact]
	public void ShareMeSavesAPngScreenshotAndStartsTheShareIntent() {
		GameManager gm = Play.Start();

		string shown = Play.Output(() => gm.Tap("ShareMe"));

		string png = Directory.GetFiles(Application.persistentDataPath, "*.png").Single();
		byte[] bytes = File.ReadAllBytes(png);
		// These four bytes begin every PNG file. The screenshot is blank here, but it is still a
		// valid PNG.
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, bytes.Take(4));
		Assert.Contains("startActivity android.content.Intent action=ACTION_SEND type=image/jpeg", shown);
		Assert.Contains("EXTRA_STREAM=file://" + png, shown);
		Assert.Contains("EXTRA_TEXT=Guess the game?", shown);
	}

	[Fact]
	public void AchievementsAndTheRecordReachPlayGames() {
		GameManager gm = Play.Start();
		gm.Tap("StartGame");
		gm.Spell(gm.completeWord);

		string shown = Play.Output(() => {
			gm.Tap("SetAchivka 2");
			gm.Tap("ViewAchivki");
			gm.Tap("ViewLiderBoard");
		});

		Assert.Contains("Play Games achievements: ACHIEVEMENT_ID_3 100", shown);
		// One win gives the record of 7 that is posted to the leaderboard.
		Assert.Contains("Play Games leaderboard: LEADERBOARD_ID 7", shown);
	}

	[Fact]
	public void VideosPayTheirCoins() {
		GameManager gm = Play.Start();
		double reward = 0;
		int videos = 0;
		EventHandler<Reward> paid = (sender, args) => { reward = args.Amount; videos++; };

		gm.Tap("UnityReklama");

		// UnityReklama pays 9 coins: 49 + 9 = 58.
		Assert.Equal("58", gm.Text_Money.text);

		RewardBasedVideoAd.Instance.OnAdRewarded += paid;
		try {
			gm.Tap("Video_Monets");
			gm.Tap("Video_Monets");
		} finally {
			RewardBasedVideoAd.Instance.OnAdRewarded -= paid;
		}

		Assert.Equal(2, videos);
		Assert.True(reward > 0);
		// Each of the two videos adds the rewarded amount to the 58 coins.
		Assert.Equal((58 + 2 * (int)reward).ToString(), gm.Text_Money.text);
	}

	[Fact]
	public void EveryThirdCallLoadsAnInterstitialShownAFrameLater() {
		GameManager gm = Play.Start();

		foreach (Action call in new Action[] { () => gm.Play_ReklamaGoogle_Big(gm.ban_big, 2), () => gm.Play_Reklama(gm.ban_big) }) {
			// Two calls and a frame show nothing; the third call loads the interstitial, and the
			// next frame shows it.
			Assert.DoesNotContain("Interstitial", Play.Output(() => { call(); call(); Host.Frame(); }));
			Assert.Equal("Interstitial loading: " + gm.ban_big + Environment.NewLine, Play.Output(call));
			Assert.Equal("Interstitial shown: " + gm.ban_big + Environment.NewLine, Play.Output(() => Host.Frame()));
		}
	}
}
