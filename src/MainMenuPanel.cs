using UnityEngine;

/// <summary>
/// Main menu panel; each button plays the click sound before navigating so the sound starts while
/// this panel is still active.
/// </summary>
public class MainMenuPanel : BasePanel {

    public GameObject musicOn;
    public GameObject musicOff;

    private void Start() {
        GoogleAnalytics.LogScreenView("MainMenu Screen");
    }

    /// <summary>
    /// On click of privacy policy button
    /// </summary>
    public void OnClickPrivacyPolicy() {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
    }

    /// <summary>
    /// On playing button
    /// </summary>
    public void OnClickPlay() {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
    }

    /// <summary>
    /// On clicking more game from the cross promotion
    /// </summary>
    public void OnClickMoreGames() {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        Singleton<GameManager>.Instance.ShowMoreApps();
    }

    /// <summary>
    /// On clicking feedback button
    /// </summary>
    public void OnClickFeedBack() {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPopUp);
    }

    /// <summary>
    /// On clicking of the sound button
    /// </summary>
    public void SoundOnBtnCallBack() {
        Singleton<SoundManager>.Instance.PlayButtonSound();
        // Volume exactly 0 means muted; any other value counts as on, so the first press from a
        // partial volume mutes rather than restores.
        if (AudioListener.volume == 0) {
            AudioListener.volume = 1;
            musicOff.SetActive(false);
            musicOn.SetActive(true);
        } else {
            // Muting via AudioListener.volume silences every source at once, music and effects
            // alike; the two icons are toggled so exactly one is shown.
            AudioListener.volume = 0;
            musicOff.SetActive(true);
            musicOn.SetActive(false);
        }
    }

}
