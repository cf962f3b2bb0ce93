/*
 * Sets up the end-of-round panel and handles its buttons. Start shows only the selected character
 * and turns on both tattoo objects of every character. It then hides the one at posNumber for the
 * selected character. Particles play at once and an ad is scheduled five seconds later. The click
 * handlers play the button sound and then navigate, share a screenshot or open more apps.
 */
using UnityEngine;

public class FinalScreen : BasePanel {

	public GameObject[] characters;
	public GameObject[] tattuFirstCharacter;
	public GameObject[] tattuSecondCharacter;
	public GameObject[] tattuThirdCharacter;

	void Start () {
		
		GoogleAnalytics.LogScreenView("Final Screen");
		
		Invoke ("ShowAd", 5);
		AdvertisementManager.Instance.firstSessionPlayed = true;
		// Every character is hidden first, so exactly one stays visible after the next line.
		for (int j = 0; j < characters.Length; j++) {
			characters [j].SetActive (false);
		}
		characters [GameManager.Instance.selectedCharacterIndex].SetActive (true);

		// Indices 0 and 1 are used directly, so each tattoo array needs at least two entries, and
		// posNumber must be 0 or 1 to index them.
		tattuFirstCharacter[0].SetActive(true);
		tattuFirstCharacter[1].SetActive(true);
		tattuSecondCharacter[0].SetActive(true);
		tattuSecondCharacter[1].SetActive(true);
		tattuThirdCharacter[0].SetActive(true);
		tattuThirdCharacter[1].SetActive(true);

		// A selectedCharacterIndex outside 0–2 leaves every tattoo showing.
		if (GameManager.Instance.selectedCharacterIndex == 0) {
			tattuFirstCharacter[GameManager.Instance.posNumber].SetActive(false);
		}
		else if (GameManager.Instance.selectedCharacterIndex == 1) {
			tattuSecondCharacter[GameManager.Instance.posNumber].SetActive(false);
		}
		else if (GameManager.Instance.selectedCharacterIndex == 2) {
			tattuThirdCharacter[GameManager.Instance.posNumber].SetActive(false);
		}
		
		EmitCelebrationParticle.Instance.EmitTheParticles ();

	}

	void ShowAd()
	{
		AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}

	public void OnClickHome()
	{
		SoundManager.Instance.PlayButtonSound ();
		AdvertisementManager.Instance.HideBannerAd ();
		// The banner ad is hidden only on the way home; Next Character pops to selection without
		// hiding it.
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);

	}
	
	public void OnClickNextCharacter()
	{
		SoundManager.Instance.PlayButtonSound ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.SelectionScene);
	}

	public void OnClickSharing()
	{
		SoundManager.Instance.PlayButtonSound ();
		NativeShare.Instance.ShareScreenshotWithText ("Hey, Checkout this awesome game, its just amazing.");
	}

	public void OnClickMoreGames()
	{
		SoundManager.Instance.PlayButtonSound ();
		GameManager.Instance.ShowMoreApps();
	}
}
