using UnityEngine;

public class ButtonMenuManager : MonoBehaviour
{
	
	public GlobalEnums.enumButtonMenu buttonType;
	
	
	// Use this for initialization
	void Start ()
	{
	}
	
	void OnClick()
	{
		if(MagmaFaceBook.WAITFORFACEBOOKUI)
		{
			Debug.Log("WAITFORFACEBOOKUI click on =" + buttonType);
			return;
		}
		Debug.Log("click on =" + buttonType);
		switch(buttonType)
		{
			case GlobalEnums.enumButtonMenu.None: break;
			case GlobalEnums.enumButtonMenu.Play:
				SoundManager.Instance.PlaySound("sfx_menu_play");
				UIHomeManager.Instance.switchDisplay(GlobalEnums.enumHomeRoot.ListFacebook);
				#if UNITY_ANDROID
				MagmaFacebookListScores.instance.init();
				#endif
				break;
			case GlobalEnums.enumButtonMenu.launchGame:
				VarsManager.Instance.loadLevel("Game");
				SoundManager.Instance.PlaySound("sfx_menu_play");
				break;		
			case GlobalEnums.enumButtonMenu.Settings:
				UIHomeManager.Instance.switchDisplay(GlobalEnums.enumHomeRoot.Settings);
				ManagerMenus.Instance.facebookOn.SetActive(FB.IsLoggedIn);
				SoundManager.Instance.PlaySound("sfx_menu_pause");				
				break;		
			case GlobalEnums.enumButtonMenu.About:
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				string changelog = string.Empty ;
				if(VarsManager.isAmazon())
				{
					changelog = "v 1.0.2 minor bug fixes\nv 1.0.1 bug fixes (fix high scores and high scores facebook)\nv 1.0.0 First release";
				}
				else
				{
					changelog = "v 1.0.2 minor bug fixes\nv 1.0.1 bug fixes (fix high scores and high scores facebook)\n v 1.0.0 First release";
				}
				ManagerMenus.Instance.aboutLabel.text = "\n\n\n" + MM.Managers.TextManager.GetText("res_descr")
				+ "\n\n\n" + 
				MM.Managers.TextManager.GetText("res_changelog").Replace("%1s",changelog);
				UIHomeManager.Instance.switchDisplay(GlobalEnums.enumHomeRoot.About);
				
				break;		
			case GlobalEnums.enumButtonMenu.Back:
				UIHomeManager.Instance.back();
				break;
			
			case GlobalEnums.enumButtonMenu.changeMusic:
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				VarsManager.Instance.setMusic(!VarsManager.Instance.getMusic());
				ManagerMenus.Instance.musicOn.SetActive(VarsManager.Instance.getMusic());
				if(VarsManager.Instance.getMusic())
				{
					UIHomeManager.Instance.startMusicMenu();
				}
				else
				{
					SoundManager.Instance.StopSound("musi_menu");
					SoundManager.Instance.StopMusic("music_menu_loop");
				}
				break;
			case GlobalEnums.enumButtonMenu.changeSound:
				VarsManager.Instance.setSound(!VarsManager.Instance.getSound());
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				ManagerMenus.Instance.soundOn.SetActive(VarsManager.Instance.getSound());
				break;
			case GlobalEnums.enumButtonMenu.Facebook:
				VarsManager.Track("menu/facebook");
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				MM.PluginScriptBase.Instance.track("menu/facebook");
				MM.PluginScriptBase.Instance.showFacebook("YOUR_FACEBOOK_PAGE_ID");
				ManagerAch.instance.ach(ACH.Check_the_Magma_Mobile_Facebook_page);
				break;
			case GlobalEnums.enumButtonMenu.Share:
				VarsManager.Track("menu/share");
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				MM.PluginScriptBase.Instance.share(MM.Managers.TextManager.GetText("res_share").Replace("%1s",MM.Managers.TextManager.GetText("app_name")).Replace("%2s", "http://goo.gl/q6JgJa"),MM.Managers.TextManager.GetText("app_name"),MM.Managers.TextManager.GetText("app_name"));
				ManagerAch.instance.ach(ACH.Share_the_Game_with_your_friends);
				break;
			case GlobalEnums.enumButtonMenu.MoreGames:
				VarsManager.Track("menu/moregames");
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				MM.PluginScriptBase.Instance.showMoreGames();
				ManagerAch.instance.ach(ACH.Check_out_our_other_Games);
				break;
			case GlobalEnums.enumButtonMenu.QuitYes:
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				Application.Quit();
				break;
			case GlobalEnums.enumButtonMenu.QuitNo:
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				UIHomeManager.Instance.switchDisplay(GlobalEnums.enumHomeRoot.Home);
				break;
			case GlobalEnums.enumButtonMenu.OtherGames:
				VarsManager.Track("menu/othergames");
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				MM.PluginScriptBase.Instance.showOtherGames();
				ManagerAch.instance.ach(ACH.Check_out_our_other_Games);
				break;
			case GlobalEnums.enumButtonMenu.News:
				VarsManager.Track("menu/news");
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				MM.PluginScriptBase.Instance.showNews();
				break;
			case GlobalEnums.enumButtonMenu.PrivacyPolicy:
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				Application.OpenURL("http://renrivan.com/privacypolicy/");
				break;
			case GlobalEnums.enumButtonMenu.androidAchievements:
				VarsManager.Track("menu/androidach");
				AndroidPlugin.GameServices.Achievements.show();
				break;
			case GlobalEnums.enumButtonMenu.androidLeaderboards:
				VarsManager.Track("menu/androidleaderboards");
				AndroidPlugin.GameServices.Leaderboards.showAll();
				break;
			case GlobalEnums.enumButtonMenu.gameCenter:
				VarsManager.Track("menu/iosgamecenter");
				MM.PluginScriptBase.Instance.showLeaderboardAchievements();
				break;
			case GlobalEnums.enumButtonMenu.GPGS:
				SoundManager.Instance.PlaySound("sfx_menu_pause");
				ManagerMenus.Instance.openDialog(AndroidPlugin.GameServices.isSignedIn());
				break;
			case GlobalEnums.enumButtonMenu.ConnectGameService:
					VarsManager.Track("menu/androidconnectGPGS");
					SoundManager.Instance.PlaySound("sfx_menu_pause");
			
					if(AndroidPlugin.GameServices.isSignedIn())
					{
						AndroidPlugin.GameServices.signOut();
						ManagerMenus.Instance.closeDialog();
					}
					else
					{
						
						AndroidPlugin.GameServices.signIn();
					}
				break;
			case GlobalEnums.enumButtonMenu.newsLetter:
				VarsManager.Track("menu/newsletter");
				VarsManager.Instance.newsLetter();
				break;	
		}
	}
	
}
