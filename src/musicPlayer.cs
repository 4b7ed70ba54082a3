/*
 * Keeps one music object alive across scene loads. It plays the menu clip at start and switches
 * clips by level index. Level 1 gets the in-game clip at volume 0.3. Levels 0 and 2 to 5 get the
 * menu clip at full volume. Any other index leaves playback as it is. Awake also sets the
 * soundEnabled pref and caps the frame rate at 45.
 */
using System;
using UnityEngine;

[Serializable]
public class musicPlayer : MonoBehaviour
{
	[NonSerialized]
	public static bool globalSoundPlayFlag;
	[NonSerialized]
	public static float loadingDelay = 5f;
	public AudioClip menuMusic;
	public AudioClip ingameMusic_01;
	public void Awake()
	{
		globalSoundPlayFlag = true;
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
		PlayerPrefs.SetInt("soundEnabled", 1);
		UnityEngine.Application.targetFrameRate = 45;
	}
	public void Start()
	{
		this.audio.clip = menuMusic;
		this.audio.volume = 1f;
		if (!this.audio.isPlaying)
		{
			this.audio.Play();
		}
	}
	public void Update()
	{
	}
	public void OnLevelWasLoaded(int level)
	{
		UnityEngine.MonoBehaviour.print("loaded Level: " + level);
		if (level == 1)
		{
			this.GetComponent<AudioSource>().enabled = true;
			this.audio.clip = ingameMusic_01;
			this.audio.volume = 0.3f;
			// Play is called only when nothing is playing, so a clip that is already running is
			// not restarted.
			if (!this.audio.isPlaying)
			{
				this.audio.Play();
			}
		}
		else
		{
			switch (level)
			{
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			// Only level 0 reaches the menu-music code from the default branch. Other unlisted
			// levels return and change nothing.
			default:
			{
				if (level != 0)
				{
					return;
				}
				break;
			}
			}
			this.GetComponent<AudioSource>().enabled = true;
			this.audio.clip = menuMusic;
			this.audio.volume = 1f;
			if (!this.audio.isPlaying)
			{
				this.audio.Play();
			}
		}
	}
}
