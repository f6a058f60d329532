// Stand-in for Facebook's sign-in and its UI, a service that is not rebuilt here.
using UnityEngine;

public static class FB
{
	public static bool IsLoggedIn;
}

public static class MagmaFaceBook
{
	public static bool WAITFORFACEBOOKUI; // true while the Facebook UI is up
}

public class MagmaFacebookListScores
{
	public static MagmaFacebookListScores instance = new MagmaFacebookListScores();

	public void init()
	{
		Debug.Log("Facebook friends' scores");
	}
}
