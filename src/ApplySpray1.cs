/*
 * Drives the first spray step on the tool's own object. Pressing swaps the icon to the spray
 * texture, shows its slot, starts particles and the spray sound, and hides the hint. While pressed
 * over a WaterDrop target, each trigger step fills the bar, raises the target's alpha and fades
 * tattu toward 0.75. Releasing stops the effects and slides the tool back to the slot, with
 * ResetImage restoring the table icon afterwards. When the target's alpha passes 1, the tool locks
 * and parent objects are asked to enable Laser1.
 */
using UnityEngine;

public class ApplySpray1 : MonoBehaviour {
	public GameObject gesture;
	bool pressed = false;
	public GameObject progressBar;
	bool isProgressBar = false;
	bool sprayDone = false;
	public GameObject buttonbg;
	public Texture spray;
	public Texture TableItem;
	public ParticleEmitter sprayParticle;
	public UITexture tattu;
	// Use this for initialization
	void Start () {
		sprayDone = false;
		isProgressBar = false;
	}
	void OnPress(bool press)
	{ 
		if (press)
		{
			// Cancels a reset pending from an earlier release so the spray texture is not swapped
			// back mid-drag.
			CancelInvoke ("ResetImage");
			sprayParticle.emit = true;
			gameObject.GetComponent<UITexture>().mainTexture = spray;
			gameObject.GetComponent<UITexture>().MakePixelPerfect();
			transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			buttonbg.gameObject.SetActive(true);
			if (!sprayDone) {
				gesture.SetActive(false);
			}
			// Only the first press zeroes the bar and stops the tool's scale tween; later presses
			// keep the bar's progress.
			if (!isProgressBar)
			{
				progressBar.transform.parent.gameObject.SetActive(true);
				progressBar.gameObject.GetComponent<UIProgressBar>().value = 0;
				gameObject.GetComponent<TweenScale>().enabled = false;
				isProgressBar = true;
			}
			gesture.SetActive(false);
			// The spray sound starts on every press and is stopped on release and at completion.
			Singleton<SoundManager>.Instance.PlaySpraySound();
			pressed = true;
		}
		else
		{
			Singleton<SoundManager>.Instance.StopInGameLoop();
			sprayParticle.emit = false;
			if (!sprayDone) {
				gesture.SetActive (true);
				Vector3 pos = new Vector3 (buttonbg.transform.position.x, buttonbg.transform.position.y, 0);
				// Slides back to the slot over 0.4 s; the reset is scheduled at 0.5 s, after the
				// slide ends.
				TweenPosition.Begin (gameObject, 0.4f, pos , true);
				Invoke ("ResetImage", 0.5f);
				// Hint index is character index times 2, plus 1 when posNumber is above 0, so
				// character 1 with posNumber 0 plays index 2. Other character indexes or a
				// negative posNumber play none.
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
			Singleton<SoundManager>.Instance.StopInGameLoop();
			pressed = false;
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "WaterDrop" && pressed)
		{
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha+=0.005f;
			// Fades tattu only while it is above 0.75, by 0.0015 per step. If it starts at 1, the
			// fade ends after about 167 steps, before the bar fills at about 200.
			if(tattu.alpha >0.75f)
			{
				tattu.alpha -= 0.0015f;
			}
			// At 0.005 per step, a target starting at alpha 0 passes 1 after about 200 steps, when
			// the bar is also about full.
			if(other.gameObject.GetComponent<UITexture>().alpha>1)
			{
				sprayParticle.emit = false;
				// Disabling drag and collider ends further presses and trigger calls, so this
				// branch runs once.
				gameObject.GetComponent<UIDragObject>().enabled = false;
				gameObject.GetComponent<UnityEngine.BoxCollider>().enabled = false;
				sprayDone = true;
				progressBar.transform.parent.gameObject.SetActive(false);
				Singleton<SoundManager>.Instance.StopInGameLoop();
				EmitShineParticles.Instance.EmitTheParticles();
				SendMessageUpwards("EnableNextItem", "Laser1");
				Vector3 pos = new Vector3 (buttonbg.transform.position.x, buttonbg.transform.position.y, 0);
				TweenPosition.Begin (gameObject, 0.7f, pos , true);
				Invoke ("ResetImage", 0.8f);
				// Rewinding first makes the target's fade replay from the start even if it has
				// played before.
				other.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
				other.gameObject.GetComponent<TweenAlpha>().PlayForward();
			}
		}
	}
	
	/// <summary>
	/// Restores the table texture at the same 1.2 scale and hides the slot; it runs only through
	/// Invoke after a slide back.
	/// </summary>
	void ResetImage()
	{
		gameObject.GetComponent<UITexture>().mainTexture = TableItem;
		gameObject.GetComponent<UITexture>().MakePixelPerfect();
		transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		buttonbg.gameObject.SetActive(false);
	}
}
