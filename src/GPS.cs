/*
 * Exposes a leaderboard identifier as a string constant through a static class.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

using Com.Google.Android.Gms.Games.Stats;
using Com.Google.Android.Gms.Common.Api;



public static class GPS
{
	public const string leaderboard = "YOUR_LEADERBOARD_ID";
}
