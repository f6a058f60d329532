/*
 * Syncs four saved integers with a cloud store through MM.PluginScriptBase; on Amazon builds
 * Start, saveValues and the byte-decoding step return early. Start attaches onCloudLoaded and asks
 * the plugin to load, saveValues uploads a pipe-separated UTF-8 string, and loaded bytes are
 * merged into SecurePrefs.
 */
using UnityEngine;
using System;


public class CloudManager : MonoBehaviour
{

	public CloudManager ()
	{
		
	}
	
	static CloudManager _instance = null;
	public static CloudManager instance { get { return _instance; } }
	
	void Awake()
	{
		// A later copy destroys itself and its GameObject, so instance keeps the first one.
		if (_instance != null && _instance != this)
		{
			Destroy(this);
			Destroy(gameObject);
			return;
		}

		_instance = this;
		DontDestroyOnLoad(this);
	}

	// Use this for initialization
	void Start ()
	{
		if(VarsManager.isAmazon())
		{
			return;
		}

			// The handler is attached before initCloud so data from that load reaches
			// onCloudLoaded.
			MM.PluginScriptBase.Instance.CloudData +=  onCloudLoaded;
			MM.PluginScriptBase.Instance.initCloud();
		Debug.Log("CLOUDDEBUG - CloudManagerBBAStart");
		
	}

	public void onCloudLoaded(byte[] data)
	{
		Debug.Log("CLOUDDEBUG - onCloudLoaded");
		Debug.Log("CLOUDLOADED!!");
		unstreamAndUpdateDatasByte(data);
	}
	public byte[] streamAllDatasToBytes(bool debug = false)
	{

		string datas = streamAllDatas(debug);
		Debug.Log("CLOUD streamAllDatasToBytes =" + datas);
		return StrToByteArray(datas);
	}

	public static byte[] StrToByteArray(string str)
	{
		return new System.Text.UTF8Encoding().GetBytes(str);
	}
	
	public void saveValues()
	{
		if(VarsManager.isAmazon())
		{
			return;
		}
	
		byte[] b = streamAllDatasToBytes();
		Debug.Log("CLOUD saveValues DONE");
		MM.PluginScriptBase.Instance.saveDataForCloud(b,b.Length);
		
		
	}

	public void unstreamAndUpdateDatasByte(byte[] s)
	{
		if(VarsManager.isAmazon())
		{
			return;
		}

		unstreamAndUpdateDatas(System.Text.Encoding.Default.GetString(s));
	}

	/// <summary>
	/// E.g. high score 120, 3 lost, 45 collected, tutorial seen gives "120|3|45|1"; a missing key
	/// writes 0.
	/// </summary>
	string streamAllDatas(bool SHOWDEBUG)
	{
		string result = string.Empty;
		result +=  SecurePrefs.GetInt("HIGHSCORE", 0);
		result+= "|";
		result +=  SecurePrefs.GetInt("bubblesLost", 0);
		result+= "|";
		result +=  SecurePrefs.GetInt("totalCollectedBubbles", 0);
		result+= "|";
		result +=  SecurePrefs.GetInt("tutoSuperMan", 0);
		return result;
	}
	
	/// <summary>
	/// Fields are read by position in the order streamAllDatas writes them; a non-integer or
	/// missing field makes parsing throw.
	/// </summary>
	void unstreamAndUpdateDatas(string s)
	{

		Debug.Log("CLOUD  unstreamAndUpdateDatas:" + s);
		string[] splitArray = s.Split(new char[] { '|' });
		VarsManager.Instance.setHighScore(int.Parse(splitArray[0]));
		int bubblesLost = int.Parse(splitArray[1]);
		int totalCollectedBubbles = int.Parse(splitArray[2]);
		int tutoSuperMan = int.Parse(splitArray[3]);
		
		// Counters are only raised and the tutorial flag only set to 1, so smaller cloud values
		// leave local progress intact.
		if(bubblesLost > SecurePrefs.GetInt("bubblesLost", 0))
		{
			SecurePrefs.SetInt("bubblesLost", bubblesLost);
		}
		
		if(totalCollectedBubbles > SecurePrefs.GetInt("totalCollectedBubbles", 0))
		{
			SecurePrefs.SetInt("totalCollectedBubbles", totalCollectedBubbles);
		}

		if(tutoSuperMan  == 1)
		{
			SecurePrefs.SetInt("tutoSuperMan", 1);
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{
	}
}
