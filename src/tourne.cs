/*
 * Spins objects by picking one of 60 rotations that all instances share, built once from the
 * static axis weights, so changing x, y or z after the first init has no effect.
 */
using UnityEngine;

public class tourne : MonoBehaviour
{
	
	float speed = 20f ;

	static Quaternion[] framesRot;
	static bool alreadyComputedQuaternions = false;
	public static float y = 1f ;
	public static float x = 0f;
	public static float z = 0f ;
	
	public static void init ()
	{
		if (alreadyComputedQuaternions)
			return;
		
		alreadyComputedQuaternions = true;
		int FRAMESCOUNT =60;
		
		framesRot = new Quaternion[FRAMESCOUNT];
		for (int i = 0; i < FRAMESCOUNT; i++)
		{
			framesRot[i] = Quaternion.Euler(x * i * 360 / FRAMESCOUNT, y * i * 360 / FRAMESCOUNT, z * i * 360 / FRAMESCOUNT);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		init();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GameManager.instance.PAUSED)
			return;

		// E.g. at 1.5 s with speed 20, frame is 30: a half turn about y with default weights.
		int frame = (int)(MM.Utils.Timer.getTime() * speed);
		
		frame %= framesRot.Length;
		
		transform.localRotation = framesRot[frame];
	}
}
