/*
 * Persistent singleton holding the current game and home roots; at start it schedules two local
 * notifications and, outside Amazon builds, shows a promo, and it drives FishScroll every frame.
 */
using UnityEngine;

public class GlobalManager : MonoBehaviour
{

	private static GlobalManager instance = null;

	public GlobalEnums.enumGameRoot currentGameRoot;
	public GlobalEnums.enumHomeRoot currentHomeRoot= GlobalEnums.enumHomeRoot.Home;
	
	public static GlobalManager Instance
	{
		get
		{
			return instance;
		}
	}
	
	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(this);
			Destroy(gameObject);
			return;
		}

		instance = this;
		
		DontDestroyOnLoad(this);
	}
	
	public void Start()
	{
		MM.Managers.IOS.IOSLocalNotifManager.Instance.addNotif(82800,"Come to play with me !");
		MM.Managers.IOS.IOSLocalNotifManager.Instance.addNotif(259200,"You miss me :(");
		MM.Managers.IOS.IOSLocalNotifManager.Instance.createNotifs();
		
		if(!VarsManager.isAmazon())
		{
			MM.PluginScriptBase.Instance.showPromo();
		}
	}
	
	public void Update()
	{
		FishScroll.Update();
	}
	
	/// <summary>
	/// The object survives scene changes, so FishScroll is restarted on this transform after each
	/// load.
	/// </summary>
	public void OnLevelWasLoaded(int level)
	{
		FishScroll.Start(transform);
		FishScroll.OnLevelWasLoaded(3, false);
	}
}
