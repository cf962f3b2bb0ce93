/*
 * Runs the second spray pass, with press and release called from outside for the parent object, as
 * in the laser passes. Its shared GameManager.spray2Progress flag guards the one-time bar reset.
 * While pressed over a WaterDrop target, each trigger step fills the bar, raises the target's
 * alpha and fades tattu toward 0.25. Unlike the other tools, parent objects are notified in
 * ResetImage only after the 0.8 s return that follows completion. They receive EnableNextItem with
 * Laser2 and EnableMainTableItems with Treament3.
 */
using UnityEngine;

public class ApplySpray2 : MonoBehaviour {
	public GameObject gesture;
	bool spray2Done = false;
	public GameObject spray2OnScreen;
	public GameObject sprayOnTable;
	public GameObject spray2Base;
	bool pressed = false;
	public GameObject progressBar;
	bool isProgressBar = false;
	public ParticleEmitter sprayParticle;
	public UITexture tattu;
	// Use this for initialization
	void Start () {
		spray2Done = false;
		isProgressBar = false;
	}
	
	public void OnParentPress () {
		// Cancels a reset pending from the last release so the on-screen spray stays shown while
		// held.
		CancelInvoke ("ResetImage");
		Singleton<SoundManager>.Instance.PlaySpraySound();
		sprayParticle.emit = true;
		spray2OnScreen.SetActive(true);
		sprayOnTable.SetActive(false);
		spray2Base.SetActive(true);
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		if (!spray2Done) {
			gesture.SetActive(false);
			sprayOnTable.GetComponent<TweenScale>().enabled = false;
		}
		// Zeroing the bar needs both this component's flag and the shared spray2Progress flag
		// unset; setting the shared flag here leaves the bar alone on any later first press that
		// checks it.
		if(!isProgressBar && !Singleton<GameManager>.Instance.spray2Progress)
		{
			Singleton<GameManager>.Instance.spray2Progress = true;
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value = 0;
			isProgressBar = true;
		}
		pressed = true;
	}
	
	
	public void OnParentRelease () {
		Singleton<SoundManager>.Instance.StopInGameLoop();
		sprayParticle.emit = false;
		if (!spray2Done) {
			gesture.SetActive(true);
			Vector3 pos = new Vector3 (spray2Base.transform.position.x, spray2Base.transform.position.y, 0);
			// 0.4 s slide back to the base, with ResetImage 0.1 s after it ends.
			TweenPosition.Begin (transform.parent.gameObject, 0.4f, pos , true);
			Invoke ("ResetImage", 0.5f);
		}
		pressed = false;
		// Hint index is character index times 2, plus 1 when posNumber is above 0; character 2
		// with posNumber 5 plays index 5, and unmatched values play none.
		if (Singleton<GameManager>.Instance.selectedCharacterIndex==0 && Singleton<GameManager>.Instance.posNumber==0) {
			gesture.GetComponents<TweenPosition>()[0].PlayForward();
			gesture.GetComponents<TweenRotation>()[0].PlayForward();
		} else if (Singleton<GameManager>.Instance.selectedCharacterIndex==0 && Singleton<GameManager>.Instance.posNumber>0) {
			gesture.GetComponents<TweenPosition>()[1].PlayForward();
			gesture.GetComponents<TweenRotation>()[1].PlayForward();
		} else if (Singleton<GameManager>.Instance.selectedCharacterIndex==1 && Singleton<GameManager>.Instance.posNumber==0) {
			gesture.GetComponents<TweenPosition>()[2].PlayForward();
			gesture.GetComponents<TweenRotation>()[2].PlayForward();
		} else if (Singleton<GameManager>.Instance.selectedCharacterIndex==1 && Singleton<GameManager>.Instance.posNumber>0) {
			gesture.GetComponents<TweenPosition>()[3].PlayForward();
			gesture.GetComponents<TweenRotation>()[3].PlayForward();
		} else if (Singleton<GameManager>.Instance.selectedCharacterIndex==2 && Singleton<GameManager>.Instance.posNumber==0) {
			gesture.GetComponents<TweenPosition>()[4].PlayForward();
			gesture.GetComponents<TweenRotation>()[4].PlayForward();
		} else if (Singleton<GameManager>.Instance.selectedCharacterIndex==2 && Singleton<GameManager>.Instance.posNumber>0) {
			gesture.GetComponents<TweenPosition>()[5].PlayForward();
			gesture.GetComponents<TweenRotation>()[5].PlayForward();
		}
	}

	void OnTriggerStay(Collider other)
	{
		// Mirrors the parent the opposite way to the first laser: scale is +1.2 at local x above 0
		// and -1.2 at 0 or below. It runs for any overlapping collider, before the tag check.
		if (transform.parent.transform.localPosition.x >0)
		{
			transform.parent.localScale = new Vector3(1.2f,1.2f,1.2f);
		}
		else
		{
			transform.parent.localScale = new Vector3(-1.2f,1.2f,1.2f);
		}
		if (other.gameObject.tag == "WaterDrop" && pressed)
		{
			// Fades tattu by 0.0015 per step only while it is above 0.25, so it stops at most one
			// step under 0.25.
			if(tattu.alpha >0.25f)
			{
				tattu.alpha -= 0.0015f;
			}
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha+=0.005f;
			// Both the bar and the target's alpha rise 0.005 per step, so from alpha 0 completion
			// takes about 200 steps.
			if(other.gameObject.GetComponent<UITexture>().alpha>1)
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				sprayParticle.emit = false;
				// Disabling the parent's drag and collider ends further presses and trigger calls,
				// so completion runs once.
				transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
				transform.parent.gameObject.GetComponent<UnityEngine.BoxCollider>().enabled = false;
				spray2Done = true;
				progressBar.transform.parent.gameObject.SetActive(false);
				EmitShineParticles.Instance.EmitTheParticles();
				Vector3 pos = new Vector3 (spray2Base.transform.position.x, spray2Base.transform.position.y, 0);
				TweenPosition.Begin (transform.parent.gameObject, 0.7f, pos , true);
				Invoke ("ResetImage", 0.8f);
				other.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
				other.gameObject.GetComponent<TweenAlpha>().PlayForward();
			}
		}
	}
	
	/// <summary>
	/// Any call swaps the on-screen spray for the table one.
	/// </summary>
	void ResetImage()
	{
		spray2OnScreen.SetActive(false);
		sprayOnTable.SetActive(true);
		spray2Base.SetActive(false);
		// Only after completion does the reset message parent objects, so a reset from an ordinary
		// release leaves the next steps disabled.
		if (spray2Done)
			{	SendMessageUpwards("EnableNextItem", "Laser2");
				SendMessageUpwards("EnableMainTableItems", "Treament3");
			}
	}
}
