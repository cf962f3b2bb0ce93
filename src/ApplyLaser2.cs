/*
 * Runs the second laser pass over a RedNess target. Press and release are driven from outside, as
 * in the first pass, but this pass has its own shared GameManager.laser2Progress flag. While
 * pressed and overlapping, each trigger step fills the bar, raises the target's alpha by 0.0025
 * and fades tattu toward 0. Completion needs the target's alpha above 1. It then locks the tool,
 * slides it back to its base and asks parent objects to enable IcePack.
 */
using UnityEngine;

public class ApplyLaser2 : MonoBehaviour {
	public GameObject gesture;
	bool laser2Done = false;
	public GameObject laserOnScreen;
	public GameObject laserOnTable;
	public GameObject laserBase;
	bool pressed = false;
	public GameObject progressBar;
	bool  isProgressBar =false;
	public ParticleEmitter laserParticle;
	public UITexture tattu;
	// Use this for initialization
	void Start () {
		laser2Done = false;
		isProgressBar =false;
	}
	
	public void OnParentPress () {
		// Cancels a reset pending from the last release so the on-screen laser is not swapped out
		// while held.
		CancelInvoke ("ResetImage");
		Singleton<SoundManager>.Instance.PlayLaserApplySound();
		laserParticle.emit = true;
		laserOnScreen.SetActive(true);
		laserOnTable.SetActive(false);
		laserBase.SetActive(true);
		// The parent's scale tween stops on every press; the table laser's own tween is stopped
		// only while the pass is unfinished.
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		if (!laser2Done) {
			gesture.SetActive(false);
			laserOnTable.GetComponent<TweenScale>().enabled = false;
		}
		// Zeroing the bar needs both this component's flag and the shared laser2Progress flag
		// unset. Setting the shared flag here keeps any later first press that checks it from
		// zeroing the bar again.
		if(!isProgressBar && !Singleton<GameManager>.Instance.laser2Progress)
		{
			Singleton<GameManager>.Instance.laser2Progress = true;
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value = 0;
			isProgressBar = true;
		}
		pressed = true;
	}
	
	
	public void OnParentRelease () {
		Singleton<SoundManager>.Instance.StopInGameLoop();
		laserParticle.emit = false;
		if (!laser2Done) {
			gesture.SetActive(true);
			Vector3 pos = new Vector3 (laserBase.transform.position.x, laserBase.transform.position.y, 0);
			// 0.4 s slide back to the base, with ResetImage 0.1 s after it ends.
			TweenPosition.Begin (transform.parent.gameObject, 0.4f, pos , true);
			Invoke ("ResetImage", 0.5f);
		}
		pressed = false;
		// Hint index is character index times 2, plus 1 when posNumber is above 0; character 0
		// with posNumber 2 plays index 1, and unmatched values play none.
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
		if (other.gameObject.tag == "RedNess" && pressed)
		{
			// Fades tattu by 0.0015 per step toward 0; the last step can leave it just below 0.
			if(tattu.alpha >0)
			{
				tattu.alpha -= 0.0015f;
			}
			
			// Here the flip is tested only inside the pressed RedNess branch and splits at local x
			// 50: scale is -1.2 to the right of 50 and +1.2 at or left of it.
			if(transform.parent.transform.localPosition.x >50)
			{
				transform.parent.localScale = new Vector3(-1.2f,1.2f,1.2f);
			}
			else
			{
				transform.parent.localScale = new Vector3(1.2f,1.2f,1.2f);
			}
			// The area goes on from about 0.5, where the first laser left it, so it needs about 200
			// steps of 0.0025 to pass 1, the bar's 200 steps of 0.005.
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha+=0.0025f;
			if(other.gameObject.GetComponent<UITexture>().alpha>1)
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				laserParticle.emit = false;
				// Disabling the parent's drag and collider ends further presses and trigger calls,
				// so completion runs once.
				transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
				transform.parent.gameObject.GetComponent<UnityEngine.BoxCollider>().enabled = false;
				laser2Done = true;
				progressBar.transform.parent.gameObject.SetActive(false);
				EmitShineParticles.Instance.EmitTheParticles();
				// Parent objects receive EnableNextItem with IcePack at once, before the 0.7 s
				// return slide finishes.
				SendMessageUpwards("EnableNextItem", "IcePack");
				Vector3 pos = new Vector3 (laserBase.transform.position.x, laserBase.transform.position.y, 0);
				TweenPosition.Begin (transform.parent.gameObject, 0.7f, pos , true);
				Invoke ("ResetImage", 0.8f);
			}
		}
	}
	
	/// <summary>
	/// Swaps the on-screen laser back for the table one after the slide back to the base has ended.
	/// </summary>
	void ResetImage()
	{
		laserOnScreen.SetActive(false);
		laserOnTable.SetActive(true);
		laserBase.SetActive(false);
	}
}
