using System;
using System.Collections.Generic;
using UnityEngine;

public class RateScript : BasePanel {

    public Texture emptyStar;
    public Texture fullStar;
    private int currentStars = 1;

    private List<GameObject> stars;
    public GameObject starsRoot;

    //google playstore link
    private string rateUsURL = "market://details?id=com.example.android.xtattooremoval";

    /// <summary>
    /// Intialising all the stars on the pop upto selection screen
    /// </summary>
    void Start() {
        stars = new List<GameObject>();

        // Stars are collected in child order, so the hierarchy order under starsRoot must match
        // the numeric names.
        foreach (Transform star in starsRoot.transform) {
            stars.Add(star.gameObject);
        }

        currentStars = 1;
    }

    /// <summary>
    /// Disabling all the stars
    /// </summary>
    private void DisableAll() {
        foreach (GameObject star in stars) {
            star.GetComponent<UITexture>().mainTexture = emptyStar;
        }
    }

    /// <summary>
    /// enabling the certain no. of star
    /// </summary>
    /// <param name="count"> no. of stars to colour</param>
    private void Enable(int count) {
        // Clearing all stars first lets a lower rating after a higher one empty the extra stars.
        DisableAll();
        for (int i = 0; i < count; i++) {
            stars[i].GetComponent<UITexture>().mainTexture = fullStar;
        }
    }

    /// <summary>
    /// Called on clicking th euistart button
    /// </summary>
    /// <param name="star"></param>
    public void btnStarClicked(GameObject star) {
        // Each star object must be named by its position, 1 to the star count, or int.Parse
        // throws; the name "3" fills stars 0 to 2.
        int position = int.Parse(star.gameObject.name);
        Enable(position);
        currentStars = position;
    }

    /// <summary>
    /// When the not now button is pressed
    /// </summary>
    public void btnNotNow() {
        GoogleAnalytics.LogEvent(Constants.GA_CATEGORY_FEEDBACK, Constants.GA_ACTION_NOTNOW, Constants.GA_LABEL_NO_FEEDBACK, 0);
        GameNavigationController.Instance.PopMenu();
    }

    /// <summary>
    /// What is to be done on the rate button
    /// </summary>
    public void btnRate() {
        // The popup is popped before leaving the app, so it is already closed on return.
        GameNavigationController.Instance.PopMenu();

        // A rating of 1 or 2 goes to e-mail feedback, 3 and above to the store page; with no star
        // tapped, currentStars stays 1 and goes to e-mail.
        if (currentStars <= 2) {
            GoogleAnalytics.LogEvent(Constants.GA_CATEGORY_FEEDBACK, Constants.GA_ACTION_RATE, Constants.GA_LABEL_EMAIL, 0);
            SendEmail();
        } else {
            GoogleAnalytics.LogEvent(Constants.GA_CATEGORY_FEEDBACK, Constants.GA_ACTION_RATE, Constants.GA_LABEL_STORE, 0);
            Application.OpenURL(rateUsURL);
        }
    }

    /// <summary>
    /// Opening the email client to directly send the email to the admin
    /// </summary>
    private void SendEmail() {
        string email = "info@studio.example";
        string subject = MyEscapeURL("Deficiencies in Tattoo Removal");
        string body = MyEscapeURL("Hello! Following is what you think can improve the game Tattoo Removal" + "\n");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    /// <summary>
    /// Encoding url by replacing the + sign as %20 for deliberate spacing
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    private string MyEscapeURL(string url) {
        // EscapeURL encodes spaces as "+", which mail clients show literally in a mailto subject
        // or body; "%20" shows as a space, so "Tattoo Removal" stays readable.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
