/*
 * Keeps the first VarsManager across level loads and wraps saved settings: music and sound are
 * PlayerPrefs ints where 1 or a missing key means on, so a new install starts with both on. The
 * high score goes through SecurePrefs and is written only when higher, so 120 followed by 80 keeps
 * 120. Amazon is detected from the installer name, and tracking and the newsletter are passed to
 * the plug-in.
 */
using UnityEngine;

public class VarsManager : MonoBehaviour
{
	private static VarsManager _instance;
	public static VarsManager Instance { get { return _instance; } }

	void Awake()
	{
		if (_instance != null && _instance != this)
		{
			Destroy(this);
			Destroy(gameObject);
			return;
		}

		_instance = this;
		DontDestroyOnLoad(this);
	}

	// True when the Amazon store installed the app.
	public static bool isAmazon()
	{
		return Application.installerName == "com.amazon.venezia";
	}

	public static void Track(string page)
	{
		MM.PluginScriptBase.Instance.track(page);
	}

	public bool getMusic()
	{
		return PlayerPrefs.GetInt("music", 1) == 1;
	}

	public void setMusic(bool on)
	{
		PlayerPrefs.SetInt("music", on ? 1 : 0);
		PlayerPrefs.Save();
	}

	public bool getSound()
	{
		return PlayerPrefs.GetInt("sound", 1) == 1;
	}

	public void setSound(bool on)
	{
		PlayerPrefs.SetInt("sound", on ? 1 : 0);
		PlayerPrefs.Save();
	}

	public void setHighScore(int score)
	{
		if (score > SecurePrefs.GetInt("HIGHSCORE", 0))
			SecurePrefs.SetInt("HIGHSCORE", score);
	}

	public void loadLevel(string name)
	{
		Application.LoadLevel(name);
	}

	public void newsLetter()
	{
		MM.PluginScriptBase.Instance.showNewsLetter();
	}
}
