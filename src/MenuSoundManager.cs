/*
 * Applies the stored music and SFX settings to two AudioSource components on this object when the
 * scene starts, and plays one-shot clips on the SFX source. Source 0 carries music and source 1
 * carries effects, so the order of the components matters.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MenuSoundManager : UnityEngine.MonoBehaviour
{
	private UnityEngine.AudioSource[] AudioChannels;

    [System.NonSerialized]
    public static MenuSoundManager MenuSoundManagerInstance;

    public UnityEngine.AudioClip ButtonClick;
    public UnityEngine.AudioClip OrangeFall;

    public virtual void Start()
	{
		// Needs at least two AudioSources; with fewer, the indexing below throws when a setting is
		// off.
		AudioChannels = GetComponents<AudioSource>();

		if (!Storage.MusicEnabled)
		{
			AudioChannels[0].enabled = false;
			if (Application.loadedLevel == 1)
			{
				GameObject.Find("Music Button").GetComponent<Image>().color = Color.red;
			}
		}

		if (!Storage.SFXEnabled)
		{
			AudioChannels[1].enabled = false;
			if (Application.loadedLevel == 1)
			{
				GameObject.Find("SFX Button").GetComponent<Image>().color = Color.red;
			}
		}
	}

    /// <summary>
    /// The argument is ignored and the source follows Storage, so call this after the flag has been
    /// flipped.
    /// </summary>
    public virtual void ToggleMenuMusic(bool toggle) => AudioChannels[0].enabled = Storage.MusicEnabled;

    public virtual void ToggleMenuSFX(bool toggle) => AudioChannels[1].enabled = Storage.SFXEnabled;

    /// <summary>
    /// Both sounds play on the SFX source.
    /// </summary>
    public virtual void PlayButtonSound() => AudioChannels[1].PlayOneShot(ButtonClick);
    
    public virtual void OrangeFallSound() => AudioChannels[1].PlayOneShot(OrangeFall);

    public virtual void Main() {}
}
