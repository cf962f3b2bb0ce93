/*
 * Applies cream from a dragged drop. While it is pressed and touching a collider tagged Cream1,
 * each physics step raises both a progress bar and the target's texture alpha. When that alpha
 * passes 1, parents get messages enabling the next items and the drop hides itself. Pressing hides
 * the hint and plays the apply sound; releasing shows the hint again until the cream is done.
 */
using UnityEngine;

public class ApplyCreamDrop : MonoBehaviour {

    public GameObject gesture;
    private bool pressed;
    public GameObject progressBar;
    /// <summary>
    /// Stops the bar from being shown and reset to 0 on later presses, so progress carries over
    /// between presses.
    /// </summary>
    private bool isProgressBar;
    private bool creamDone;


    // Use this for initialization
     void Start()
    {
        creamDone = false;
        isProgressBar = false;
    }

    void OnPress(bool press)
    {
        if (press == true)
        {
            pressed = true;

            if (creamDone == false)
            {
                gesture.SetActive(false);
            }

            if (isProgressBar == false)
            {
                progressBar.transform.parent.gameObject.SetActive(true);
                progressBar.gameObject.GetComponent<UIProgressBar>().value = 0f;
                isProgressBar = true;
            }

            gesture.SetActive(false);

            Singleton<SoundManager>.Instance.PlayCreamApplySound();


        }
        else
        {
            if (creamDone == false)
            {
                gesture.SetActive(true);
            }

            Singleton<SoundManager>.Instance.StopInGameLoop();
            pressed = false;
        }





    }

    void OnTriggerStay(Collider other)
    {


        if (other.gameObject.tag == "Cream1" && pressed == true)
        {
            progressBar.gameObject.GetComponent<UIProgressBar>().value =  progressBar.gameObject.GetComponent<UIProgressBar>().value + 0.005f;
            other.gameObject.GetComponent<UITexture>().alpha = other.gameObject.GetComponent<UITexture>().alpha + 0.005f;
            // Completion is judged by the target's alpha, not by the bar's value.
            if (other.gameObject.GetComponent<UITexture>().alpha > 1f)
            {
                creamDone = true;
                progressBar.transform.parent.gameObject.SetActive(false);
                Singleton<SoundManager>.Instance.StopInGameLoop();
    
                EmitShineParticles.Instance.EmitTheParticles();
                SendMessageUpwards("EnableNextItem", "Spray1");
                SendMessageUpwards("EnableMainTableItems", "Treament2");
                other.gameObject.GetComponent<TweenAlpha>().PlayForward();
                // Deactivating the drop stops its further trigger and press events.
                gameObject.SetActive(false);


            }
        }

    }
}
