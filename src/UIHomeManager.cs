/*
 * Shows one home screen at a time by activating only the root whose index equals the chosen
 * enumHomeRoot, and records that choice in GlobalManager.currentHomeRoot. Start needs roots
 * filled, then opens Home and starts the looping menu music. Back goes from Home to Quit and from
 * any other screen to Home.
 */
using UnityEngine;

public class UIHomeManager : MonoBehaviour
{
	private static UIHomeManager _instance;
	public static UIHomeManager Instance { get { return _instance; } }

	// One root for each GlobalEnums.enumHomeRoot, in its order.
	public GameObject[] roots;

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

	void Start()
	{
		switchDisplay(GlobalEnums.enumHomeRoot.Home);
		startMusicMenu();
	}

	public void switchDisplay(GlobalEnums.enumHomeRoot root)
	{
		for (int i = 0; i < roots.Length; i++)
			NGUITools.SetActive(roots[i], i == (int)root);
		GlobalManager.Instance.currentHomeRoot = root;
	}

	public void back()
	{
		switchDisplay(GlobalManager.Instance.currentHomeRoot == GlobalEnums.enumHomeRoot.Home ? GlobalEnums.enumHomeRoot.Quit : GlobalEnums.enumHomeRoot.Home);
	}

	public void startMusicMenu()
	{
		SoundManager.Instance.PlayMusic("music_menu_loop");
	}
}
