// Stand-in for the Facebook SDK (FB, FBResult, FacebookDelegate), which can't be had here. Login is
// accepted unless the setting STANDIN_SIGNIN is "no" (the host can change it); Feed posts only when
// logged in, reports the message posted and calls back with Error null on success.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public delegate void FacebookDelegate (FBResult result);

	public class FBResult
	{
		public string Text;
		public string Error;
	}

	public static class FB
	{
		public static bool loginAccepted = Environment.GetEnvironmentVariable ("STANDIN_SIGNIN") != "no";

		public static bool IsLoggedIn { get; private set; }

		/// <summary>For a host that starts anew.</summary>
		public static void logOut () { IsLoggedIn = false; }

		public static void Login (string scope, FacebookDelegate callback)
		{
			IsLoggedIn = loginAccepted;
			Engine.report ("Facebook login " + (IsLoggedIn ? "accepted" : "refused"));
			callback (new FBResult { Text = scope, Error = IsLoggedIn ? null : "login refused" });
		}

		public static void Feed (string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
		{
			if (!IsLoggedIn) {
				callback (new FBResult { Error = "not logged in" });
				return;
			}
			Engine.report ("Facebook post: " + linkName + " " + link);
			callback (new FBResult { Text = linkName });
		}
	}
}
