// Stand-in for the maker's plug-in and managers, which can't be had here: store pages, sharing,
// tracking and promo print what they would show; the cloud keeps its bytes in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace MM
{
	public class PluginScriptBase
	{
		public static PluginScriptBase Instance = new PluginScriptBase();
		public event Action<byte[]> CloudData;

		public void track(string page)
		{
			Debug.Log("track " + page);
		}

		public void showFacebook(string pageId)
		{
			Debug.Log("showFacebook " + pageId);
		}

		public void share(string text, string subject, string title)
		{
			Debug.Log("share (" + subject + ", " + title + "): " + text);
		}

		public void showMoreGames()
		{
			Debug.Log("showMoreGames");
		}

		public void showOtherGames()
		{
			Debug.Log("showOtherGames");
		}

		public void showNews()
		{
			Debug.Log("showNews");
		}

		public void showLeaderboardAchievements()
		{
			Debug.Log("showLeaderboardAchievements");
		}

		public void showPromo()
		{
			Debug.Log("showPromo");
		}

		public void showNewsLetter()
		{
			Debug.Log("showNewsLetter");
		}

		public void saveDataForCloud(byte[] data, int length)
		{
			File.WriteAllBytes("cloud.dat", data.Take(length).ToArray());
		}

		public void initCloud()
		{
			if (File.Exists("cloud.dat") && CloudData != null)
				CloudData(File.ReadAllBytes("cloud.dat"));
		}
	}
}

namespace MM.Managers
{
	public static class TextManager
	{
		static Dictionary<string, string> texts;

		public static string GetText(string key)
		{
			if (texts == null)
				texts = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "texts.txt")).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
			return texts[key];
		}
	}
}

namespace MM.Managers.IOS
{
	public class IOSLocalNotifManager
	{
		public static IOSLocalNotifManager Instance = new IOSLocalNotifManager();
		List<(int seconds, string message)> notifs = new List<(int seconds, string message)>();

		public void addNotif(int seconds, string message)
		{
			notifs.Add((seconds, message));
		}

		public void createNotifs()
		{
			foreach ((int seconds, string message) in notifs)
				Debug.Log("notification in " + seconds + " s, at " + DateTime.Now.AddSeconds(seconds) + ": " + message);
			notifs.Clear();
		}
	}
}

namespace MM.Utils
{
	public static class Timer
	{
		public static float getTime()
		{
			return Time.time;
		}
	}
}
