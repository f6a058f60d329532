using UnityEngine;

public class ManagerMenus : MonoBehaviour
{
	private static ManagerMenus _instance ;
	
	public GameObject moreGames;
	public GameObject otherGames;
	public GameObject moreGamesAbout;
	public GameObject appOfDay;
	public GameObject news;
	public GameObject newsLetter;
	public GameObject GPGS;
	public GameObject share;
	public GameObject settings;
	public GameObject facebook;
	
	public GameObject soundOn ;
	public GameObject musicOn ;
	public GameObject facebookOn ;
	public UILabel aboutLabel;

	
	public UIButton btnLeaderboards;
	public UIButton btnAchievements;
	public UILabel gameServicesConnected;
	public GameObject dialogGameService;

	
	public bool gameServicesDialogOpened;
	public static ManagerMenus Instance { get {  return _instance; } }
	
	void Awake()
	{
		if (_instance != null && _instance != this)
		{
			Destroy(this);
			Destroy(gameObject);
			return;
		}
		
		_instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
	
		Instance.musicOn.SetActive(VarsManager.Instance.getMusic());
		Instance.soundOn.SetActive(VarsManager.Instance.getSound());
		if(VarsManager.isAmazon())
		{
			moreGames.SetActive(false);
			otherGames.SetActive(false);
			appOfDay.SetActive(false);
			news.SetActive(false);
			newsLetter.SetActive(false);
			GPGS.SetActive(false);

			float tweakFacebook = 0.25f;
			facebook.GetComponent<UIAnchor>().relativeOffset = new Vector2(-tweakFacebook, 0.07f);
			share.GetComponent<UIAnchor>().relativeOffset = new Vector2(0f, 0.07f);
			settings.GetComponent<UIAnchor>().relativeOffset = new Vector2(tweakFacebook, 0.07f);
			
			facebook.GetComponent<UIAnchor>().enabled = true;
			share.GetComponent<UIAnchor>().enabled = true;
			settings.GetComponent<UIAnchor>().enabled = true;
			
		}
		#if UNITY_ANDROID
		if(!AndroidPlugin.GameServices.isSignedIn() && PlayerPrefs.GetInt("GPGSSIGNINFROMHOME",0) == 0)
		{
			Debug.Log("GPGSSIGNINFROMHOME =0, signing in");
			AndroidPlugin.GameServices.signIn();
			PlayerPrefs.SetInt("GPGSSIGNINFROMHOME",1);
			PlayerPrefs.Save();
		}
		#endif
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(gameServicesDialogOpened)
			dialogOnlyRefreshButtons(AndroidPlugin.GameServices.isSignedIn());
	}



	public void openDialog(bool isConnected)
	{
		gameServicesDialogOpened = true;
		btnLeaderboards.GetComponent<BoxCollider>().enabled = true;
		btnAchievements.GetComponent<BoxCollider>().enabled = true;
		NGUITools.SetActive (dialogGameService, true);
		btnAchievements.isEnabled = isConnected;
		btnLeaderboards.isEnabled = isConnected;

		
		dialogGameService.GetComponent<UIPanel>().alpha = 1f;
		
		gameServicesConnected.text = MM.Managers.TextManager.GetText(isConnected ? "res_google_disconnect":"res_google_connect");
	}

	
	public void dialogOnlyRefreshButtons(bool isConnected)
	{
		btnAchievements.isEnabled = isConnected;
		btnLeaderboards.isEnabled = isConnected;
		gameServicesConnected.text = MM.Managers.TextManager.GetText(isConnected ? "res_google_disconnect":"res_google_connect");
	}
	
	public void closeDialog()
	{
		btnAchievements.isEnabled = false;
		btnLeaderboards.isEnabled = false;
		NGUITools.SetActive (dialogGameService, false);
		gameServicesDialogOpened = false;
	}
}
