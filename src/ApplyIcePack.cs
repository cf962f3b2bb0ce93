/*
 * Drives the ice pack step. Pressing swaps the icon to the ice texture and shows its background
 * slot. Dragging it over a WaterDrop target while pressed fills the progress bar, fades the
 * redness overlay and brings the target in. Releasing slides it back to the slot and then restores
 * the table icon. When the target's alpha passes 1, the tool locks, the bar hides and parent
 * objects are asked to enable the Cream2 item. ResetImage is only run through Invoke, and each
 * press cancels a pending one.
 */
using UnityEngine;

public class ApplyIcePack : MonoBehaviour {
	public GameObject gesture;
	bool pressed = false;
	public GameObject progressBar;
	bool isProgressBar = false;
	bool iceDone = false;
	public GameObject buttonbg;
	public Texture ice;
	public Texture TableItem;
	public UITexture redNess;
	// Use this for initialization
	void Start () {
		iceDone = false;
		isProgressBar = false;
	}
	void OnPress(bool press)
	{
		if (press)
		{
			// Cancels a reset still pending from an earlier release so it cannot swap the texture
			// back while the tool is held.
			CancelInvoke ("ResetImage");
			gameObject.GetComponent<UITexture>().mainTexture = ice;
			gameObject.GetComponent<UITexture>().MakePixelPerfect();
			// Scale is set after the texture swap and MakePixelPerfect, and ResetImage sets the
			// same 1.2, so both icons show at one scale.
			transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			buttonbg.gameObject.SetActive(true);
			if (!iceDone) {
				gesture.SetActive(false);
			}
			if (!isProgressBar)
			{
				progressBar.transform.parent.gameObject.SetActive(true);
				progressBar.gameObject.GetComponent<UIProgressBar>().value = 0;
				// The tool's own scale tween is stopped on the first press only.
				gameObject.GetComponent<TweenScale>().enabled = false;
				isProgressBar = true;
			}
			gesture.SetActive (false);
			pressed = true;
		}
		else
		{
			
			Singleton<SoundManager>.Instance.StopInGameLoop();
			if (!iceDone) {
				gesture.SetActive (true);
				Vector3 pos = new Vector3 (buttonbg.transform.position.x, buttonbg.transform.position.y, 0);
				// Slides back to the slot over 0.4 s; the reset is scheduled at 0.5 s, just after
				// the slide ends.
				TweenPosition.Begin (gameObject, 0.4f, pos , true);
				Invoke ("ResetImage", 0.5f);
				// Picks one of six hint tweens on gesture: index is character index times 2, plus
				// 1 when posNumber is above 0, so character 1 with posNumber 3 gives index 3.
				// Other character indexes or a negative posNumber play none.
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
			// The redness loses the same 0.005 per step that the bar gains, so over the roughly
			// 200 steps to completion it can fall by about 1.
			redNess.alpha -= 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha+=0.005f;
			if(other.gameObject.GetComponent<UITexture>().alpha>1)
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				// Disabling the drag and the collider ends further presses and trigger calls, so
				// the completion branch runs once.
				gameObject.GetComponent<UIDragObject>().enabled = false;
				gameObject.GetComponent<UnityEngine.BoxCollider>().enabled = false;
				iceDone = true;
				progressBar.transform.parent.gameObject.SetActive(false);
				EmitShineParticles.Instance.EmitTheParticles();
				SendMessageUpwards("EnableNextItem", "Cream2");

				Vector3 pos = new Vector3 (buttonbg.transform.position.x, buttonbg.transform.position.y, 0);
				TweenPosition.Begin (gameObject, 0.7f, pos , true);
				Invoke ("ResetImage", 0.8f);
				// Rewinding first makes the fade replay from its start even if it has played
				// before.
				other.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
				other.gameObject.GetComponent<TweenAlpha>().PlayForward();
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "WaterDrop" && pressed)
		{
			Singleton<SoundManager>.Instance.PlayIceCubeApplySound();
		}
	}
	void ResetImage()
	{
		gameObject.GetComponent<UITexture>().mainTexture = TableItem;
		gameObject.GetComponent<UITexture>().MakePixelPerfect();
		transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		buttonbg.gameObject.SetActive(false);
	}
}
