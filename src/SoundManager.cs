/*
 * Plays the level's music and sound effects through the two AudioSources on its object: index 0
 * for music, index 1 for effects. Awake stores the channels and the static instance that
 * PlaySound, ToggleMusic and ToggleSFX use. Start applies the saved music and SFX settings,
 * disabling a channel and turning its pause-menu button red.
 */
using UnityEngine;
using UnityEngine.UI;

//plays the level's music and sound effects
[System.Serializable]
public class SoundManager : UnityEngine.MonoBehaviour
{
	private UnityEngine.AudioSource[] AudioChannels;

	[System.NonSerialized]
	public static SoundManager SoundManagerInstance;

	public UnityEngine.AudioClip BearTrap;
	public UnityEngine.AudioClip CheckPoint;
	public UnityEngine.AudioClip Coin;
	public UnityEngine.AudioClip Cut;
	public UnityEngine.AudioClip Explosion;
	public UnityEngine.AudioClip ExtraLife;
	public UnityEngine.AudioClip ExtraPoints;
	public UnityEngine.AudioClip LooseLife;
	public UnityEngine.AudioClip MultiCoins;
	public UnityEngine.AudioClip Ring;
	public UnityEngine.AudioClip Saw;
	public UnityEngine.AudioClip SpawnEffect;
	public UnityEngine.AudioClip Squeeze;
	public UnityEngine.AudioClip Star;
	public UnityEngine.AudioClip Surprise;

	public virtual void Awake()
	{
		// Index 0 plays music and index 1 plays effects, as in MenuSoundManager.
		AudioChannels = GetComponents<AudioSource>();
		// The static methods below depend on this instance, so they need a SoundManager that has
		// already woken.
		SoundManagerInstance = this;
	}

	public virtual void Start()
	{
		if (!Storage.MusicEnabled)
		{
			// A disabled channel makes PlaySound silent, since a one-shot plays only on an enabled
			// source.
			AudioChannels[0].enabled = false;
			GameFunctions.GamePlayMusicBtn.GetComponent<Image>().color = Color.red;
		}

		if (!Storage.SFXEnabled)
		{
			AudioChannels[1].enabled = false;
			GameFunctions.GamePlaySFXBtn.GetComponent<Image>().color = Color.red;
		}
	}

	public static void PlaySound(AudioClip clip) => SoundManagerInstance.AudioChannels[1].PlayOneShot(clip);

	public static void ToggleMusic(bool toggle) => SoundManagerInstance.AudioChannels[0].enabled = toggle;

	public static void ToggleSFX(bool toggle) => SoundManagerInstance.AudioChannels[1].enabled = toggle;
}
