/*
 * Keeps the first GameManager awakened as the shared instance; any later one destroys itself and
 * its object.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	private static GameManager _instance;
	public static GameManager instance { get { return _instance; } }

	public bool PAUSED;
	public float speedLinearExplodeSuperman = 5f;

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
}
