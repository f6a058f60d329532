/*
 * Platform that can carry an explosion object and, when exploseSuperMan is called, drifts straight
 * along the given direction for three seconds at GameManager's linear explode speed.
 */
using UnityEngine;
using System.Collections;

public class SmallPlateforme : MonoBehaviour
{
	public bool hasExplosion;
	public GameObject expl;
	public bool explodedSuperMan;
	Vector2 dir;

	public float angle;
	
	// Use this for initialization
	void Start ()
	{
		hasExplosion = false;
		StopCoroutine("exploseSuperManC");
	}
	
	/// <summary>
	/// Resetting here too clears the explosion flag and any drift whenever the object is
	/// re-enabled.
	/// </summary>
	void OnEnable()
	{
		hasExplosion = false;
		StopCoroutine("exploseSuperManC");
	}

	public void AddExplosion(GameObject expl)
	{
		this.expl = expl;
		hasExplosion = true;
	}

	public void exploseSuperMan(Vector2 dir)
	{
		this.dir = dir;
		explodedSuperMan = true;
		// Stopping first restarts the drift rather than running two at once.
		StopCoroutine("exploseSuperManC");
		StartCoroutine("exploseSuperManC");
	}
	
	IEnumerator exploseSuperManC()
	{
		float duration = 3f;
		float t = 0.0f;
		angle = Random.value * Mathf.PI * 2;
		while(t < duration)
		{
			t += Time.deltaTime;
			transform.position += new Vector3 (dir.x * GameManager.instance.speedLinearExplodeSuperman * Time.deltaTime, dir.y * GameManager.instance.speedLinearExplodeSuperman * Time.deltaTime, 0f);
			
			yield return null;
		}
	}
}
