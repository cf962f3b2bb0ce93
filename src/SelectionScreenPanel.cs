using UnityEngine;

public class SelectionScreenPanel : BasePanel {
    public GameObject selectionGrid;
    private int bodySide;
    private int tattooRandomNumber;

    private void Start() {
        GoogleAnalytics.LogScreenView("Selection Screen");

        //placing the banner ad;
        AdvertisementManager.Instance.ShowBannerAd();

        //showing the interstial ad in the background for the first time
        if (AdvertisementManager.Instance.firstSessionPlayed)
            Invoke("ShowAd", 3f);

        // Resets the character each time the screen opens so a previous pick does not carry over.
        Singleton<GameManager>.Instance.selectedCharacterIndex = 0;

        bodySide = 0;
        tattooRandomNumber = 0;

        //left or the right side of the body
        bodySide = UnityEngine.Random.Range(0, 2);

        //position relative to the body 
        tattooRandomNumber = UnityEngine.Random.Range(0, 3);
        Singleton<GameManager>.Instance.tattooNumber = tattooRandomNumber;

        //left or the right
        Singleton<GameManager>.Instance.posNumber = bodySide;
    }

    /// <summary>
    /// Popping up the ad on this page
    /// </summary>
    private void ShowAd() {
        // Runs 3 seconds after Start, only when firstSessionPlayed is set.
        AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);
    }

    /// <summary>
    /// On selecting a character from the list of characters
    /// </summary>
    /// <param name="characterName"></param>
    public void OnCharacterSelection(string characterName) {
        EmitSelectionParticle.Instance.EmitTheParticles();
        // The tapped item's name must be a plain integer index, or int.Parse throws.
        Singleton<GameManager>.Instance.selectedCharacterIndex = int.Parse(characterName);

        // The 1.5 second delay lets the selection particles play before the next panel is pushed.
        CancelInvoke("SwitchPanel");
        Invoke("SwitchPanel", 1.5f);
    }

    /// <summary>
    /// On switching the panel to remver scene
    /// </summary>
    public void SwitchPanel() {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RemoverScene1);
    }

    /// <summary>
    /// Activating the uigid child component
    /// </summary>
    public void ActiveCenterOnChild() {
        selectionGrid.GetComponent<UICenterOnChild>().enabled = true;
    }
}
