/*
 * Keeps the first ManagerAch awakened as the shared instance and destroys later copies; ach
 * unlocks the game services achievement whose id is the ACH member's name.
 */
using UnityEngine;

public enum ACH
{
	Check_the_Magma_Mobile_Facebook_page,
	Share_the_Game_with_your_friends,
	Check_out_our_other_Games
}

public class ManagerAch : MonoBehaviour
{
	private static ManagerAch _instance;
	public static ManagerAch instance { get { return _instance; } }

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

	public void ach(ACH a)
	{
		AndroidPlugin.GameServices.Achievements.unlock(a.ToString());
	}
}
