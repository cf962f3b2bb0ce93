using UnityEngine;

/// <summary>
/// Privacy notice panel shown over the menu; its only action is closing it.
/// </summary>
public class PrivacyPolicyPanel : BasePanel {

	void Start () 
    {
	
	}

    /// <summary>
    /// On clicking privacy policy button
    /// </summary>
    public void OnOkButtonClicked() {
        Singleton<SoundManager>.Instance.PlayButton1Sound();
        // Pops back to whatever panel pushed this notice, normally the main menu.
        GameNavigationController.Instance.PopMenu();
    }

}
