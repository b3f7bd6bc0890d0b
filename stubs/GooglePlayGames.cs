// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform), a sign-in service that can't be had
// here. Sign-in is accepted unless the setting STANDIN_SIGNIN is "no" (the host can change it). While
// signed in it keeps reported achievement progress and each leaderboard's best score and answers true;
// signed out it answers false. Its UIs print what it holds.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool signInAccepted = Environment.GetEnvironmentVariable ("STANDIN_SIGNIN") != "no";
		public static PlayGamesPlatform Instance = new PlayGamesPlatform ();

		bool signedIn;
		Dictionary<string, double> achievements = new Dictionary<string, double> ();
		Dictionary<string, long> bestScores = new Dictionary<string, long> ();

		public static PlayGamesPlatform Activate ()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate (Action<bool> callback)
		{
			signedIn = signInAccepted;
			Engine.report ("Google Play sign-in " + (signedIn ? "accepted" : "refused"));
			callback (signedIn);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			if (signedIn)
				achievements [achievementID] = Math.Max (progress, achievements.ContainsKey (achievementID) ? achievements [achievementID] : 0);
			Engine.report ("achievement " + achievementID + " " + progress + (signedIn ? " reported" : " not reported: signed out"));
			callback (signedIn);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			if (signedIn)
				bestScores [board] = Math.Max (score, bestScores.ContainsKey (board) ? bestScores [board] : 0);
			Engine.report ("score " + score + " on " + board + (signedIn ? " reported" : " not reported: signed out"));
			callback (signedIn);
		}

		public void ShowLeaderboardUI (string board)
		{
			Engine.report ("leaderboard " + board + ": best " + (bestScores.ContainsKey (board) ? bestScores [board] : 0));
		}

		public void ShowAchievementsUI ()
		{
			Engine.report ("achievements: " + string.Join (", ", achievements.Keys.OrderBy (k => k.Length).ThenBy (k => k)));
		}
	}
}
