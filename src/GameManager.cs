/*
 * Holds game state that carries across scenes (selected character, position index, tattoo number
 * and progress flags) and provides pause control. The first instance survives scene loads, and
 * later copies tagged "GameManager" destroy themselves.
 */
using UnityEngine;
using ChartboostSDK;
public class GameManager : Singleton<GameManager> {

	public Player player;
	public int posNumber;
	public int tattooNumber;
	public bool isPaused;
	public bool isSoundPaused;
	public int selectedCharacterIndex;
	public bool laserProgress;
	public bool spray2Progress;
	public bool laser2Progress;
	public void PauseGame()
	{
		isPaused = true;
		// A time scale of 0 halts scaled time, so anything driven by Time.deltaTime or Invoke
		// delays stops until UnPauseGame restores 1.
		Time.timeScale = 0;
	}
	
	public void UnPauseGame()
	{
		
		isPaused = false;
		Time.timeScale = 1;
	}
	void Awake () {
		
		// The count includes this object, so more than one means an instance already exists.
		if (GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
		{
			
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
		}
		Singleton<GameManager>.Instance.isSoundPaused = false;
	}
	
	public void OnDestroy()
	{
		if(GameObject.FindGameObjectsWithTag("GameManager").Length < 1)
		{
			GameManager.applicationIsQuitting = true;
		}
	}

	public void ShowMoreApps(){
		// The more-apps view is shown only when the ad SDK reports content for the default
		// location; otherwise the call does nothing.
		if (Chartboost.hasMoreApps(CBLocation.Default)) {
			Chartboost.showMoreApps(CBLocation.Default);
		}
	}
}
