/*
 * Plays every audio in the game from one object that persists across scenes. The required
 * AudioSource carries the background music clip and all one-shot effects. The separate
 * inGameLoopAudioSource plays one tool sound at a time, and each tool method stops it before
 * switching the clip. Muting and unmuting act only on the main source.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager> {


	/// <summary>
	/// Plays tool sounds only; the mute methods below do not touch it.
	/// </summary>
	public				AudioSource inGameLoopAudioSource;

	/// <summary>
	/// Chooses the startup music: the menu clip when true, the game clip otherwise.
	/// </summary>
	public 				bool isMultipleSounds;
	public 				AudioClip button1ClickSound;
	public 				AudioClip buttonClickSound;
	public 				AudioClip tableItemSound;
	public 				AudioClip cameraSound;
	public 				AudioClip injectionApplySound;
	public 				AudioClip levelFailedSound;
	public 				AudioClip levelSuccessSound;
	public 				AudioClip popUpSound;
	public 				AudioClip iapSuccessSound;
	public 				AudioClip dailyBonusSound;
	public 				AudioClip creamApplySound;
	public 				AudioClip cottonSwabApplySound;
	public 				AudioClip sprayApplySound;
	public 				AudioClip laserApplySound;
	public 				AudioClip iceCubeApplySound;

	public 				AudioClip menuBGSound;
	public 				AudioClip gameBGSound;
	public 				AudioClip endGameBGSound;
	
	/// <summary>
	/// Read only in Start; later changes take effect through PlayMuteSound and PlayUnMuteSound.
	/// </summary>
	public				bool 				isSound = true;
	

	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void Start()
	{
		
		if(!isSound)
		{
			GetComponent<AudioSource>().mute = true;
		}
		else
			GetComponent<AudioSource>().mute = false;
		
		if(isMultipleSounds)
			PlayMenuBackgroundSound();
		else
			PlayBackgroundSound();
		// Play is called only if the source is not already playing, so music that is running keeps
		// going.
		if(!GetComponent<AudioSource>().isPlaying)
			GetComponent<AudioSource>().Play();
	}

		public void PlayCreamApplySound()
		{
			// Stopping first keeps only one tool clip sounding; if the clip is unassigned, the
			// loop simply stays silent.
			StopInGameLoop();
				if(creamApplySound)
				{
					inGameLoopAudioSource.clip = creamApplySound;
					inGameLoopAudioSource.Play();
				}
		}

		public void PlayCottonSwabSound()
		{
			StopInGameLoop();
			if(cottonSwabApplySound)
			{
				inGameLoopAudioSource.clip = cottonSwabApplySound;
				inGameLoopAudioSource.Play();
			}
		}
		public void PlaySpraySound()
		{
			StopInGameLoop();
			if(sprayApplySound)
			{
				inGameLoopAudioSource.clip = sprayApplySound;
				inGameLoopAudioSource.Play();
			}
		}
		public void PlayLaserApplySound()
		{
			StopInGameLoop();
			if(laserApplySound)
			{
				inGameLoopAudioSource.clip = laserApplySound;
				inGameLoopAudioSource.Play();
			}
		}

		public void PlayIceCubeApplySound()
		{
			StopInGameLoop();
			if(iceCubeApplySound)
			{
				inGameLoopAudioSource.clip = iceCubeApplySound;
				inGameLoopAudioSource.Play();
			}
		}

		public void StopInGameLoop()
		{
			// Also called directly by tool scripts when contact ends or a step completes.
			inGameLoopAudioSource.Stop ();
		}
	
	/// <summary>
	/// The three background methods only assign the clip; within this class, only Start calls Play
	/// on the main source.
	/// </summary>
	public void PlayBackgroundSound()
	{
		if (gameBGSound) {
			GetComponent<AudioSource>().clip = gameBGSound;
		}
	}
	
	public void PlayEndGameSound()
	{
		if (endGameBGSound) {
			GetComponent<AudioSource>().clip = endGameBGSound;
		}
	}

	public void PlayMenuBackgroundSound()
	{
		if (menuBGSound) {
			GetComponent<AudioSource>().clip = menuBGSound;
		}
	}

	public void PlayButtonSound()
	{
		// PlayOneShot layers the effect over the background music on the same source, so muting
		// that source silences both.
		if(buttonClickSound)
			GetComponent<AudioSource>().PlayOneShot(buttonClickSound);
	}
	public void PlayButton1Sound()
	{
		if(button1ClickSound)
			GetComponent<AudioSource>().PlayOneShot(button1ClickSound);
	}
	public void PlayTableItemSound()
	{
		if(tableItemSound)
			GetComponent<AudioSource>().PlayOneShot(tableItemSound);
	}
	public void PlayCameraSound()
	{
		if(cameraSound)
			GetComponent<AudioSource>().PlayOneShot(cameraSound);
	}

	public void PlayInjectionSound()
	{
		if(injectionApplySound)
			GetComponent<AudioSource>().PlayOneShot(injectionApplySound);
	}

	public void PlayLevelFailedSound()
	{
		if(levelFailedSound)
			GetComponent<AudioSource>().PlayOneShot(levelFailedSound);
	}
	public void PlayLevelCompleteSound()
	{
		if(levelSuccessSound)
			GetComponent<AudioSource>().PlayOneShot(levelSuccessSound);
	}
	public void PlayPopUpSound()
	{
		if(popUpSound)
			GetComponent<AudioSource>().PlayOneShot(popUpSound);
	}
	public void PlayIAPSucessSound()
	{
		if(iapSuccessSound)
			GetComponent<AudioSource>().PlayOneShot(iapSuccessSound);
	}

	public void PlayDailyBonusSound()
	{
		if(dailyBonusSound)
			GetComponent<AudioSource>().PlayOneShot(dailyBonusSound);
	}
	
	public void PlayMuteSound()
	{
		// The flag and the main source's mute are kept in step, so a later Start would apply the
		// same mute setting.
		isSound = false;
		GetComponent<AudioSource>().mute = true;
	}
	
	public void PlayUnMuteSound()
	{
		isSound = true;
		GetComponent<AudioSource>().mute = false;
	}
	
}
