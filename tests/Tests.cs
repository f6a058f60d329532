/*
 * xUnit tests that build the home scene as Program does, drive it by clicking buttons and stepping
 * frames, then check the printed output, the shown screen, the prefs and cloud files and the game
 * services state. The helper start resets the engine, can wipe saved files and sign-in, swaps in a
 * new plug-in instance, sends Console output to a buffer and builds the scene. The engine, the
 * prefs file and every singleton are shared static state, so each test begins with start or
 * Engine.Reset. printed empties the buffer, so each check sees only text written since the last
 * call.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using AndroidPlugin;
using MM.Managers;
using UnityEngine;
using Xunit;

// A test a job, then rules; one class, as the engine stand-in is static.
public class Tests
{
	const string amazon = "com.amazon.venezia";
	StringWriter output = new StringWriter();

	// A start as the example makes it; without keep, on a new install.
	void start(string installer = null, bool keep = false)
	{
		// Reset destroys even kept managers, and a singleton field pointing at a destroyed object
		// compares equal to null, so the Awake calls in Home install new instances.
		Engine.Reset();
		// With keep, this acts as a relaunch of the same install: the prefs file, the cloud file
		// and the sign-in stay.
		if (!keep)
		{
			File.Delete("PlayerPrefs.dat");
			File.Delete("cloud.dat");
			GameServices.signOut();
		}
		// A new plug-in instance drops any CloudData handlers that earlier scenes subscribed.
		MM.PluginScriptBase.Instance = new MM.PluginScriptBase();
		FB.IsLoggedIn = MagmaFaceBook.WAITFORFACEBOOKUI = false;
		Application.installerName = installer;
		Console.SetOut(output);
		Program.Home();
	}

	string shown()
	{
		return UIHomeManager.Instance.roots.Single(r => r.activeSelf).name;
	}

	string printed()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}

	void printedAll(params string[] texts)
	{
		string s = printed();
		foreach (string t in texts)
			Assert.Contains(t, s);
	}

	static void frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	void click(params string[] buttons)
	{
		foreach (string b in buttons)
			Program.Click(b);
	}

	/// <summary>
	/// Key order matches the fields of the "|"-separated cloud payload, as CloudSave's "120|4|37|1"
	/// shows; setPrefs needs at least four values.
	/// </summary>
	static string[] keys = { "HIGHSCORE", "bubblesLost", "totalCollectedBubbles", "tutoSuperMan" };

	static void setPrefs(params int[] values)
	{
		for (int i = 0; i < keys.Length; i++)
			SecurePrefs.SetInt(keys[i], values[i]);
	}

	[Fact]
	public void OpenHome()
	{
		start();
		Assert.True(ManagerMenus.Instance.musicOn.activeSelf && ManagerMenus.Instance.soundOn.activeSelf);
		Assert.True(SoundManager.Instance.sources["music_menu_loop"].isPlaying);
		Assert.Equal("Home", shown());
		printedAll("notification in 82800 s", "notification in 259200 s", "showPromo");
		Assert.True(GameServices.isSignedIn());

		Func<object[]> managers = () => new object[] { GlobalManager.Instance, VarsManager.Instance, SoundManager.Instance, CloudManager.instance, ManagerAch.instance };
		object[] first = managers();
		// A second Home finds every instance already set, so each copy's Awake destroys the copy
		// and the original instances remain.
		Program.Home();
		Assert.Equal(first, managers());

		GameServices.signOut();
		// After a sign-out, a kept restart does not sign in again, unlike the fresh start above.
		start(keep: true);
		Assert.False(GameServices.isSignedIn());
	}

	[Fact]
	public void AmazonLayout()
	{
		start(amazon);
		ManagerMenus m = ManagerMenus.Instance;
		Assert.DoesNotContain(new[] { m.moreGames, m.otherGames, m.appOfDay, m.news, m.newsLetter, m.GPGS }, g => g.activeSelf);
		Assert.Equal(new[] { -0.25f, 0f, 0.25f }, new[] { m.facebook, m.share, m.settings }.Select(g => g.GetComponent<UIAnchor>().relativeOffset.x));
		Assert.DoesNotContain("showPromo", printed());

		// On Amazon no cloud file is written, and a cloud file already present is not merged at
		// the next start, so HIGHSCORE stays 0 rather than 50.
		CloudManager.instance.saveValues();
		Assert.False(File.Exists("cloud.dat"));
		File.WriteAllText("cloud.dat", "50|1|1|1");
		start(amazon, true);
		Assert.Equal(0, SecurePrefs.GetInt("HIGHSCORE", 0));
	}

	[Fact]
	public void Screens()
	{
		start();
		// With Facebook signed in, Play opens the friends' score list; Back from Home goes to
		// Quit, and QuitNo returns to Home.
		FB.IsLoggedIn = true;
		click("Play");
		Assert.Equal("ListFacebook", shown());
		printedAll("Facebook friends' scores");
		click("Settings");
		Assert.True(ManagerMenus.Instance.facebookOn.activeSelf);
		click("Back");
		Assert.Equal("Home", shown());
		click("Back");
		Assert.Equal("Quit", shown());
		click("QuitNo");
		Assert.Equal(GlobalEnums.enumHomeRoot.Home, GlobalManager.Instance.currentHomeRoot);
	}

	[Fact]
	public void About()
	{
		foreach (string installer in new[] { null, amazon })
		{
			start(installer);
			click("About");
			Assert.Equal("About", shown());
			Assert.StartsWith("\n\n\n" + TextManager.GetText("res_descr"), ManagerMenus.Instance.aboutLabel.text);
			Assert.Contains("minor bug fixes\nv 1.0.1 bug fixes", ManagerMenus.Instance.aboutLabel.text);
		}
	}

	[Fact]
	public void ToggleMusic()
	{
		start();
		click("changeMusic");
		Assert.False(SoundManager.Instance.sources["music_menu_loop"].isPlaying);
		// The music switch outlives the restart through the prefs file, and turning it back on
		// restarts the loop.
		start(keep: true);
		Assert.False(ManagerMenus.Instance.musicOn.activeSelf);
		click("changeMusic");
		Assert.True(ManagerMenus.Instance.musicOn.activeSelf);
		Assert.True(SoundManager.Instance.sources["music_menu_loop"].isPlaying);
	}

	[Fact]
	public void ToggleSound()
	{
		start();
		click("changeSound");
		start(keep: true);
		Assert.False(ManagerMenus.Instance.soundOn.activeSelf);
		printed();
		click("Settings");
		// While sound is off, the Settings click plays no effect; after it is turned on, the click
		// sound plays.
		Assert.DoesNotContain("play sfx", printed());
		click("changeSound");
		Assert.True(ManagerMenus.Instance.soundOn.activeSelf);
		printedAll("play sfx_menu_pause");
	}

	[Fact]
	public void LaunchGame()
	{
		start();
		GlobalManager manager = GlobalManager.Instance;
		click("launchGame");
		printedAll("LoadLevel Game");
		// The level load destroyed the home UI, so its instance reads as null, while the same
		// GlobalManager survived.
		Assert.True(UIHomeManager.Instance == null && manager == GlobalManager.Instance && manager != null);
		float x = manager.transform.position.x;
		Engine.Frame();
		// One frame moves the object left by 3 × 0.02 = 0.06.
		Assert.Equal(x - 3f * Time.deltaTime, manager.transform.position.x, 4);
		frames(200);
		// Starting from x = 0, the 201 frames so far move it 12.06, more than one width of 10, so
		// x stays in range only because FishScroll adds a width back on reaching −10, leaving it
		// near −2.06.
		Assert.InRange(manager.transform.position.x, -FishScroll.width, 0f);
		Application.LoadLevel("Game");
		// Loading Game again puts the carried object back at its start position, x = 0.
		Assert.Equal(0f, manager.transform.position.x);
	}

	[Fact]
	public void Quit()
	{
		start();
		click("QuitYes");
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void SocialAndStorePages()
	{
		start();
		click("Facebook", "Share", "MoreGames", "OtherGames", "News", "PrivacyPolicy", "newsLetter");
		printedAll("track menu/facebook", "showFacebook", "playing Bubble Game, come and beat me: http://goo.gl/q6JgJa", "showMoreGames", "showOtherGames", "track menu/news\n", "showNews", "OpenURL http://renrivan.com/privacypolicy/", "track menu/newsletter", "showNewsLetter");
		// These clicks unlock each of the three ACH achievements.
		Assert.Equal(3, GameServices.Achievements.unlocked.Count);
	}

	[Fact]
	public void AchievementsAndLeaderboards()
	{
		start();
		click("androidAchievements", "androidLeaderboards", "gameCenter");
		printedAll("achievements unlocked", "\nleaderboards", "showLeaderboardAchievements");
	}

	[Fact]
	public void GameServicesDialog()
	{
		start();
		ManagerMenus m = ManagerMenus.Instance;
		// The fresh start is signed in, so Connect signs out and closes the dialog; GPGS then
		// shows the connect text with both buttons off, and a second Connect signs in and enables
		// them.
		click("GPGS", "ConnectGameService");
		Assert.False(m.dialogGameService.activeSelf || GameServices.isSignedIn());
		click("GPGS");
		Assert.Equal(TextManager.GetText("res_google_connect"), m.gameServicesConnected.text);
		Assert.False(m.btnAchievements.isEnabled || m.btnLeaderboards.isEnabled);
		click("ConnectGameService");
		Assert.True(m.dialogGameService.activeSelf && m.btnAchievements.isEnabled && m.btnLeaderboards.isEnabled);
		Assert.Equal(TextManager.GetText("res_google_disconnect"), m.gameServicesConnected.text);
	}

	[Fact]
	public void GuardedClicks()
	{
		start();
		MagmaFaceBook.WAITFORFACEBOOKUI = true;
		// While WAITFORFACEBOOKUI is true every click is ignored: the screen stays Home and even
		// QuitYes does not end the player.
		click(Program.buttons.Keys.ToArray());
		Assert.Equal("Home", shown());
		Assert.True(Application.isPlaying);
		MagmaFaceBook.WAITFORFACEBOOKUI = false;
		printed();
		click("None");
		Assert.Equal("click on =None\n", printed());
	}

	[Fact]
	public void CloudSave()
	{
		start();
		setPrefs(120, 4, 37, 1);
		CloudManager.instance.saveValues();
		Assert.Equal("120|4|37|1", File.ReadAllText("cloud.dat"));
	}

	// Merge rules, a hand-edited value, bad payloads.
	[Fact]
	public void CloudLoadMerges()
	{
		// Cloud 120|4|37|1 merged with local 200|9|5|0 gives 200|9|37|1, the larger of each pair
		// in these numbers; 300|0|0|0 then raises HIGHSCORE and leaves tutoSuperMan at 1.
		start();
		setPrefs(120, 4, 37, 1);
		CloudManager.instance.saveValues();
		File.Delete("PlayerPrefs.dat");
		setPrefs(200, 9, 5, 0);
		start(keep: true);
		Assert.Equal(new[] { 200, 9, 37, 1 }, keys.Select(k => SecurePrefs.GetInt(k, 0)));
		CloudManager.instance.onCloudLoaded(Encoding.UTF8.GetBytes("300|0|0|0"));
		Assert.Equal(300, SecurePrefs.GetInt("HIGHSCORE", 0));
		Assert.Equal(1, SecurePrefs.GetInt("tutoSuperMan", 0));
		// Writing without a check value makes SecurePrefs return the default, 0, instead of 999.
		PlayerPrefs.SetInt("HIGHSCORE", 999);
		Assert.Equal(0, SecurePrefs.GetInt("HIGHSCORE", 0));

		// A payload with three fields throws IndexOutOfRangeException, and a non-number field
		// throws FormatException.
		Assert.Throws<IndexOutOfRangeException>(() => CloudManager.instance.onCloudLoaded(Encoding.UTF8.GetBytes("1|2|3")));
		Assert.Throws<FormatException>(() => CloudManager.instance.onCloudLoaded(Encoding.UTF8.GetBytes("1|2|x|4")));
	}

	[Fact]
	public void ExplodingPlatform()
	{
		Engine.Reset();
		// step = 5 × 0.02 = 0.1, so x must end between 5.0 and 5.2 and y between 14.9 and 15.2.
		float step = new GameObject("game").AddComponent<GameManager>().speedLinearExplodeSuperman * Time.deltaTime;
		SmallPlateforme p = new GameObject("platform").AddComponent<SmallPlateforme>();
		Engine.Frame();
		p.AddExplosion(null);
		// The explosion flag survives deactivation and is cleared when the object is activated
		// again.
		p.gameObject.SetActive(false);
		Assert.True(p.hasExplosion);
		p.gameObject.SetActive(true);
		Assert.False(p.hasExplosion);

		p.exploseSuperMan(new Vector2(1f, 0f));
		frames(50);
		p.exploseSuperMan(new Vector2(0f, 1f));
		frames(200);
		Assert.InRange(p.transform.position.x, 50 * step, 52 * step);
		Assert.InRange(p.transform.position.y, 149 * step, 152 * step);
	}

	[Fact]
	public void SpinningObject()
	{
		Engine.Reset();
		GameManager game = new GameObject("game").AddComponent<GameManager>();
		tourne t = new GameObject("spinner").AddComponent<tourne>();
		Time.time = 0.775f;
		Engine.Frame();
		Quaternion q = t.transform.localRotation;
		// q.y = q.w = √0.5 is a 90° turn about y at time 0.775.
		Assert.Equal(Math.Sqrt(0.5), q.y, 4);
		Assert.Equal(Math.Sqrt(0.5), q.w, 4);
		// While paused, a later time leaves the rotation unchanged.
		game.PAUSED = true;
		Time.time = 1.5f;
		Engine.Frame();
		Assert.Equal(q, t.transform.localRotation);
		// Clearing the static flag lets init compute again with x = 1, y = 0; |x| = 1 afterwards
		// is a 180° turn about x.
		typeof(tourne).GetField("alreadyComputedQuaternions", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		tourne.x = 1f;
		tourne.y = 0f;
		tourne.init();
		game.PAUSED = false;
		Engine.Frame();
		Assert.Equal(1, Math.Abs(t.transform.localRotation.x), 4);
	}

	[Fact]
	public void Sprites()
	{
		start();
		LoadTextures first = LoadTextures.Instance;
		LoadTextures copy = new GameObject("copy").AddComponent<LoadTextures>();
		Assert.Same(first, LoadTextures.Instance);
		// The second LoadTextures destroys itself and its object, so both compare equal to null
		// while the first stays the instance.
		Assert.True(copy == null && copy.gameObject == null);
	}
}
