/*
 * Lets the player hold a cream tool over a target tagged Cream2 to fill it in. NGUI's OnPress sets
 * the pressed flag, shows the progress bar on the first press and hides the hint. While the tool
 * is pressed, each OnTriggerStay raises both the bar and the target's alpha until that alpha
 * passes 1. At that point the step finishes, parent objects are notified and this object hides
 * itself.
 */
using UnityEngine;

public class ApplyCreamDrop2 : MonoBehaviour
{
    public GameObject gesture;
    bool pressed = false;
    public GameObject progressBar;
    bool isProgressBar = false;
    /// <summary>
    /// Set once the target's alpha passes 1; after that a release no longer brings the hint back.
    /// </summary>
    bool cream2Done = false;
    public GameObject tableItem;

    void Start()
    {
        cream2Done = false;
        isProgressBar = false;
    }

    void OnPress(bool press)
    {
        if (press)
        {
            pressed = true;
            if (!cream2Done)
            {
                gesture.SetActive(false);
                tableItem.GetComponent<TweenScale>().enabled = false;
            }
            // Only the first press resets the bar to 0, so later presses continue from the value
            // already reached.
            if (!isProgressBar)
            {
                progressBar.transform.parent.gameObject.SetActive(true);
                progressBar.gameObject.GetComponent<UIProgressBar>().value = 0;
                isProgressBar = true;
            }

            gesture.SetActive(false);

          
        }
        else
        {

            // Releasing stops the looping sound that the trigger enter started, and reshows the
            // hint only while the step is unfinished.
            Singleton<SoundManager>.Instance.StopInGameLoop();
            if (!cream2Done)
            {
                gesture.SetActive(true);
               
            }
            Singleton<SoundManager>.Instance.StopInGameLoop();
            pressed = false;
        }
    }

        void OnTriggerStay(Collider other)
        {
            if (other.gameObject.tag == "Cream2" && pressed)
            {
                // Both rise by 0.005 for each physics step of overlap, so a target starting at
                // alpha 0 needs about 200 steps to pass 1.
                progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
                other.gameObject.GetComponent<UITexture>().alpha += 0.005f;

                if (other.gameObject.GetComponent<UITexture>().alpha > 1)
                {
                    Singleton<SoundManager>.Instance.StopInGameLoop();
                    cream2Done = true;
                progressBar.transform.parent.gameObject.SetActive(false);
                EmitShineParticles.Instance.EmitTheParticles();
                    SendMessageUpwards("EnableMainTableItems", "Next");
                other.gameObject.GetComponent<TweenAlpha>().PlayForward();
                gameObject.SetActive(false);
                other.gameObject.GetComponent<TweenAlpha>().PlayForward();
                }

            }
        }
        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.tag == "Cream2" && pressed)
            {
                // The apply sound starts only when the tool enters the target while already
                // pressed; entering unpressed and then pressing plays nothing.
                Singleton<SoundManager>.Instance.PlayCreamApplySound();
            }
        }
}
