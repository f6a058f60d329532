/// <summary>
/// Enums of menu buttons and screens; enumHomeRoot's declaration order is also the index into
/// UIHomeManager.roots, from Home at 0 to Quit at 4.
/// </summary>
public class GlobalEnums
{
	public enum enumButtonMenu
	{
		None, Play, launchGame, Settings, About, Back, changeMusic, changeSound, Facebook, Share, MoreGames, QuitYes, QuitNo,
		OtherGames, News, PrivacyPolicy, androidAchievements, androidLeaderboards, gameCenter, GPGS, ConnectGameService, newsLetter
	}

	public enum enumHomeRoot { Home, ListFacebook, Settings, About, Quit }

	public enum enumGameRoot { None }
}
