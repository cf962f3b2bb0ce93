/*
 * Runs the first laser pass on a tool whose parent receives the press; OnParentPress and
 * OnParentRelease are public and called from outside with the parent's press state. While pressed,
 * the laser particles emit. Each trigger step over a RedNess target fills the progress bar, raises
 * the target's alpha and fades tattu toward a floor of 0.5. Once the target's alpha passes 0.5,
 * the tool locks, slides back to its base and asks parent objects to enable Spray2.
 */
using UnityEngine;

public class ApplyLaser1 : MonoBehaviour {
	public GameObject gesture;
	bool laser1Done = false;
	public GameObject laserOnScreen;
	public GameObject laserOnTable;
	public GameObject laserBase;
	bool pressed = false;
	public GameObject progressBar;
	bool  isProgressBar1 =false;
	public ParticleEmitter laserParticle;
	public UITexture tattu;
	bool onceInitializeProgress1 = false;
	// Use this for initialization
	void Start () {
		laser1Done = false;
		isProgressBar1 =false;
		onceInitializeProgress1 = false;
	}
	
	public void OnParentPress () {
		// Drops any reset pending from the last release so the on-screen laser stays shown while
		// held.
		CancelInvoke ("ResetImage");
		Singleton<SoundManager>.Instance.PlayLaserApplySound();
		laserParticle.emit = true;
		laserOnScreen.SetActive(true);
		laserOnTable.SetActive(false);
		laserBase.SetActive(true);
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		if (!laser1Done) {
			gesture.SetActive(false);
			laserOnTable.GetComponent<TweenScale>().enabled = false;
		}
		// The bar is reset only when neither this component's flag nor the shared
		// GameManager.laserProgress flag is set. The shared flag is set here, so any later first
		// press that checks it leaves the bar's value alone.
		if(!isProgressBar1 && !Singleton<GameManager>.Instance.laserProgress)
		{
			isProgressBar1 = true;
			Singleton<GameManager>.Instance.laserProgress = true;
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value = 0;
		}
		pressed = true;
	}
	
	
	public void OnParentRelease () {
		Singleton<SoundManager>.Instance.StopInGameLoop();
		laserParticle.emit = false;
		if (!laser1Done) {
			gesture.SetActive(true);
			Vector3 pos = new Vector3 (laserBase.transform.position.x, laserBase.transform.position.y, 0);
			// 0.4 s slide back to the base, with ResetImage run 0.1 s after it ends.
			TweenPosition.Begin (transform.parent.gameObject, 0.4f, pos , true);
			Invoke ("ResetImage", 0.5f);
		}
		pressed = false;
		// Hint tween index is character index times 2, plus 1 when posNumber is above 0; character
		// 2 with posNumber 0 plays index 4.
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
		// Mirrors the parent by its side of the origin: scale is +1.2 at local x below 0 and -1.2
		// otherwise. This runs for any overlapping collider, pressed or not, before the tag check.
		if (transform.parent.transform.localPosition.x < 0)
		{
			transform.parent.localScale = new Vector3(1.2f,1.2f,1.2f);
		}
		else
		{
			transform.parent.localScale = new Vector3(-1.2f,1.2f,1.2f);
		}
		if (other.gameObject.tag == "RedNess" && pressed)
		{
			// Fades tattu by 0.0015 per step only while it is above 0.5, so it stops at most one
			// step under 0.5.
			if(tattu.alpha >0.5f)
			{
				tattu.alpha -= 0.0015f;
			}
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha+=0.0025f;
			// At 0.0025 per step, a target starting at alpha 0 needs about 200 steps to pass 0.5,
			// roughly when the bar, at 0.005 per step, reaches 1.
			if(other.gameObject.GetComponent<UITexture>().alpha>0.5f)
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				laserParticle.emit = false;
				// Disabling the parent's drag and collider stops further presses and trigger
				// calls, so completion runs once.
				transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
				transform.parent.gameObject.GetComponent<UnityEngine.BoxCollider>().enabled = false;
				laser1Done = true;
				progressBar.transform.parent.gameObject.SetActive(false);
				EmitShineParticles.Instance.EmitTheParticles();
				SendMessageUpwards("EnableNextItem", "Spray2");
				Vector3 pos = new Vector3 (laserBase.transform.position.x, laserBase.transform.position.y, 0);
				TweenPosition.Begin (transform.parent.gameObject, 0.7f, pos , true);
				Invoke ("ResetImage", 0.8f);
			}
		}
	}
	
	/// <summary>
	/// Runs 0.5 s after a release or 0.8 s after completion, once the 0.4 s or 0.7 s slide back to
	/// the base has ended. It then swaps the on-screen laser back for the table one.
	/// </summary>
	void ResetImage()
	{
		laserOnScreen.SetActive(false);
		laserOnTable.SetActive(true);
		laserBase.SetActive(false);
	}
}
