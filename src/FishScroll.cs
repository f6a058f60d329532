using UnityEngine;

// Scrolls the object that GlobalManager carries through level loads; GlobalManager ticks it.
public static class FishScroll
{
	public static float width = 10f; // one screen width
	static Transform target;
	static Vector3 start;
	static float speed;
	static bool paused;

	public static void Start(Transform t)
	{
		if (target != t)
		{
			target = t;
			start = t.position;
		}
		t.position = start;
	}

	public static void OnLevelWasLoaded(float speed, bool paused)
	{
		FishScroll.speed = speed;
		FishScroll.paused = paused;
	}

	public static void Update()
	{
		if (target == null || paused)
			return;
		target.position += new Vector3(-speed * Time.deltaTime, 0f, 0f);
		if (target.position.x <= start.x - width)
			target.position += new Vector3(width, 0f, 0f);
	}
}
