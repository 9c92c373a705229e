/*
 * Each effect method plays its clip once on the effects source, so effects can overlap. Each page
 * method swaps the clip on the music source and restarts it looping. StopIngameSound stops the
 * music and the ambience but lets effects finish. staticscript holds the first enabled instance
 * and is cleared when any instance is disabled.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds. One instance is kept for the whole run: one-shots through
/// mAudio_effects, looping page music through mAudio_music and the ambience through mAudio_ambience.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager staticscript;

	public AudioSource mAudio_effects;
	public AudioSource mAudio_music;
	public AudioSource mAudio_ambience;

	public AudioClip mclip_button;
	public AudioClip mclip_nextCar;
	public AudioClip mclip_preGameFail;
	public AudioClip mclip_levelWin;
	public AudioClip mclip_levelFail;
	public AudioClip mclip_carSelection;
	public AudioClip mclip_levelSelection;
	public AudioClip mclip_ambience;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void OnEnable()
	{
		if(staticscript == null)
		{
			staticscript = this;
		}
	}

	void OnDisable()
	{
		if(staticscript != null)
		{
			staticscript = null;
		}
	}

	public void ButtonSound()
	{
		mAudio_effects.PlayOneShot(mclip_button);
	}

	public void NextCarClick()
	{
		mAudio_effects.PlayOneShot(mclip_nextCar);
	}

	public void PreGameFailSound()
	{
		mAudio_effects.PlayOneShot(mclip_preGameFail);
	}

	public void LevelWin()
	{
		mAudio_effects.PlayOneShot(mclip_levelWin);
	}

	public void LevelFail()
	{
		mAudio_effects.PlayOneShot(mclip_levelFail);
	}

	public void CarSelectionPage()
	{
		PlayLoop(mAudio_music, mclip_carSelection);
	}

	public void LevelSelectionPage()
	{
		PlayLoop(mAudio_music, mclip_levelSelection);
	}

	public void Ambience()
	{
		PlayLoop(mAudio_ambience, mclip_ambience);
	}

	public void StopIngameSound()
	{
		mAudio_music.Stop();
		mAudio_ambience.Stop();
	}

	void PlayLoop(AudioSource _source, AudioClip _clip)
	{
		// AudioSource.Play restarts from the beginning, even when the same clip is already
		// playing.
		_source.clip = _clip;
		_source.loop = true;
		_source.Play();
	}
}
