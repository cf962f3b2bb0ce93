/*
 * Runs the cotton-swab step of a treatment scene through NGUI input and Unity trigger callbacks.
 * OnPress(true) swaps in the cotton texture and shows the progress bar on the first press. While
 * the swab is held and overlaps a collider tagged "CottonSwab", OnTriggerStay fills the bar and
 * fades that target in until its alpha passes 1. That completes the step: it locks the swab, fires
 * particles and asks parent objects to enable the "Injection" item. Each release or completion
 * tweens the swab back to buttonbg and schedules ResetImage, which restores the table look unless
 * the swab was pressed again meanwhile.
 */
using UnityEngine;

public class CottonSwab : MonoBehaviour {

	public GameObject gesture;
	/// <summary>
	/// True only between a press and its release; trigger callbacks ignore overlaps while this is
	/// false.
	/// </summary>
	bool pressed;
	public GameObject progressBar;
	/// <summary>
	/// Latches the one-time progress bar setup so later presses do not reset the bar's value to 0.
	/// </summary>
	bool isProgressBar;
	bool cottonDone;
	public GameObject buttonbg;
	public Texture cotton;
	public Texture TableItem;
	Vector3 startPos;
	/// <summary>
	/// Set on every press and cleared on release or completion, so a ResetImage scheduled earlier
	/// can tell that the swab was grabbed again before it ran.
	/// </summary>
	bool againPressed;

	void Start(){
	
		cottonDone = false;
		isProgressBar = false;
		againPressed = false;
	}

	void OnPress(bool press){

		if (press == true) {
			againPressed = true;
			if(!cottonDone)
			{
				gesture.SetActive (false);
			}
			gameObject.GetComponent<UITexture>().mainTexture = cotton;
			gameObject.GetComponent<UITexture>().MakePixelPerfect();
			transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			buttonbg.gameObject.SetActive(true);
			
			
			// First press only: shows the bar's parent, starts the value at 0 and stops the idle
			// TweenScale so it no longer fights the fixed 1.2 scale.
			if(!isProgressBar)
			{
				progressBar.transform.parent.gameObject.SetActive(true);
				progressBar.gameObject.GetComponent<UIProgressBar>().value = 0f;
				gameObject.GetComponent<TweenScale>().enabled = false;
				isProgressBar = true;
			}
			gesture.SetActive (false);
			pressed = true;	
		}
		else {
			if(!cottonDone)
			{
				// The tween pair index is 2 × selectedCharacterIndex, plus 1 when posNumber > 0;
				// for example, character 1 with posNumber 2 plays index 3. A negative posNumber or
				// a character index outside 0–2 plays no hint tween.
				gesture.SetActive (true);
				if(GameManager.Instance.selectedCharacterIndex == 0)
				{
					if(GameManager.Instance.posNumber == 0)
					{
						gesture.GetComponents<TweenPosition>()[0].PlayForward();
						gesture.GetComponents<TweenRotation>()[0].PlayForward();
					}
					else if(GameManager.Instance.posNumber > 0)
					{
						gesture.GetComponents<TweenPosition>()[1].PlayForward();
						gesture.GetComponents<TweenRotation>()[1].PlayForward();
					}
				}
				else if(GameManager.Instance.selectedCharacterIndex == 1)
				{
					if(GameManager.Instance.posNumber == 0)
					{
						gesture.GetComponents<TweenPosition>()[2].PlayForward();
						gesture.GetComponents<TweenRotation>()[2].PlayForward();
					}
					else if(GameManager.Instance.posNumber > 0)
					{
						gesture.GetComponents<TweenPosition>()[3].PlayForward();
						gesture.GetComponents<TweenRotation>()[3].PlayForward();
					}
				}
				else if(GameManager.Instance.selectedCharacterIndex == 2)
				{
					if(GameManager.Instance.posNumber == 0)
					{
						gesture.GetComponents<TweenPosition>()[4].PlayForward();
						gesture.GetComponents<TweenRotation>()[4].PlayForward();
					}
					else if(GameManager.Instance.posNumber > 0)
					{
						gesture.GetComponents<TweenPosition>()[5].PlayForward();
						gesture.GetComponents<TweenRotation>()[5].PlayForward();
					}
				}

			}
			SoundManager.Instance.StopInGameLoop();
			pressed = false;
			againPressed = false;
			Vector3 targetPos = new Vector3(buttonbg.transform.position.x,buttonbg.transform.position.y,0);
			// The final true makes the target a world-space position; ResetImage is delayed 0.5 s
			// so the 0.4 s return tween finishes first.
			TweenPosition.Begin(gameObject,0.4f,targetPos,true);
			Invoke("ResetImage",0.5f);
			
		}
		
	}
	
	void OnTriggerStay (Collider other) {
		
		if(other.gameObject.tag == "CottonSwab" && pressed)
		{
			// Runs once per physics step of overlap, so the fill speed follows the physics rate
			// rather than the frame rate; both the bar and the target alpha rise by the same
			// 0.005.
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha += 0.005f;
			// The check is strictly greater than 1, so completion waits for the alpha to pass 1.
			if(other.gameObject.GetComponent<UITexture>().alpha > 1)
			{
				// Disabling drag and the collider ends all further presses and triggers, which
				// keeps this completion block from running a second time.
				gameObject.GetComponent<UIDragObject>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				cottonDone = true;
				progressBar.transform.parent.gameObject.SetActive(false);

				SoundManager.Instance.StopInGameLoop();
				EmitShineParticles.Instance.EmitTheParticles();
				// SendMessageUpwards calls EnableNextItem on this object and its parents, passing
				// "Injection" as the next item's name.
				SendMessageUpwards("EnableNextItem","Injection");
				againPressed = false;
				Vector3 targetPos = new Vector3(buttonbg.transform.position.x,buttonbg.transform.position.y,0);
				TweenPosition.Begin(gameObject,0.7f,targetPos,true);
				Invoke("ResetImage",0.8f);
				
			}
		}
	}

	void OnTriggerEnter (Collider other) {

		if(other.gameObject.tag == "CottonSwab" && pressed)
		{
			SoundManager.Instance.PlayCottonSwabSound();
		}
	}
	
	void ResetImage()
	{
		// Skipped when a new press arrived after the release, so the swab keeps its cotton texture
		// while it is in use.
		if (!againPressed) 
		{
			gameObject.GetComponent<UITexture>().mainTexture = TableItem;
			gameObject.GetComponent<UITexture>().MakePixelPerfect();
			transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			buttonbg.gameObject.SetActive(false);
		}
		
	}
	
}
