// Stand-in for the Google Play Games plugin's sign-in and leaderboard (PlayGamesPlatform behind
// Social): no Google service here. Sign-in succeeds; scores and achievement progress are kept for the
// run and answered true; the two Show...UI calls print what is kept.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Activate() {
			var platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback) {
			Console.WriteLine("Play Games: signed in");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			scores[board] = score;
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			achievements[achievementID] = progress;
			callback(true);
		}

		public void ShowAchievementsUI() {
			Console.WriteLine("Play Games achievements: " + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value)));
		}

		public void ShowLeaderboardUI() {
			Console.WriteLine("Play Games leaderboard: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
		}
	}
}
