// Stand-in for Google Play game services, a sign-in service that is not rebuilt here: signing in
// always succeeds, and what would be shown is printed.
using System.Collections.Generic;
using UnityEngine;

namespace AndroidPlugin
{
	public static class GameServices
	{
		static bool signedIn;

		public static bool isSignedIn()
		{
			return signedIn;
		}

		public static void signIn()
		{
			signedIn = true;
			Debug.Log("game services: signed in");
		}

		public static void signOut()
		{
			signedIn = false;
			Debug.Log("game services: signed out");
		}

		public static class Achievements
		{
			public static HashSet<string> unlocked = new HashSet<string>();

			public static void unlock(string id)
			{
				unlocked.Add(id);
			}

			public static void show()
			{
				Debug.Log("achievements unlocked: " + string.Join(", ", unlocked));
			}
		}

		public static class Leaderboards
		{
			public static void showAll()
			{
				Debug.Log("leaderboards");
			}
		}
	}
}
