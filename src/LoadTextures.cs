/*
 * Exposes an inspector-set sprite list through a static Instance; a later duplicate destroys
 * itself and its GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadTextures : MonoBehaviour
{
	
	private static LoadTextures _instance;
    public List<Sprite> textures;

	
	public static LoadTextures Instance
	{
		get
		{
			return _instance;
		}
	}
	
	void Awake()
	{
		if (_instance != null && _instance != this)
		{
			Destroy(this);
			Destroy(this.gameObject);
			return;
		}

		_instance = this;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
