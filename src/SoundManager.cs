/*
 * Plays named clips through one AudioSource per name, made on first use with a blank clip of that
 * name, so a later play reuses the same source. Sound and music play only while VarsManager's
 * saved switch is on, so VarsManager.Instance must exist before either is called, and music loops.
 * The first instance survives level loads and later ones destroy themselves. Stopping a name never
 * played does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
	private static SoundManager _instance;
	public static SoundManager Instance { get { return _instance; } }

	// One source for each clip played, by the clip's name.
	public Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();

	void Awake()
	{
		if (_instance != null && _instance != this)
		{
			Destroy(this);
			Destroy(gameObject);
			return;
		}

		_instance = this;
		DontDestroyOnLoad(this);
	}

	AudioSource source(string name)
	{
		if (!sources.ContainsKey(name))
		{
			sources[name] = gameObject.AddComponent<AudioSource>();
			sources[name].clip = new AudioClip { name = name };
		}
		return sources[name];
	}

	public void PlaySound(string name)
	{
		if (VarsManager.Instance.getSound())
			source(name).Play();
	}

	public void PlayMusic(string name)
	{
		if (VarsManager.Instance.getMusic())
		{
			source(name).loop = true;
			source(name).Play();
		}
	}

	public void StopSound(string name)
	{
		if (sources.ContainsKey(name))
			sources[name].Stop();
	}

	public void StopMusic(string name)
	{
		StopSound(name);
	}
}
