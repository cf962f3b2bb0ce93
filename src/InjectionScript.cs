/*
 * Drives the injection step from pick-up to plunge. The parent calls OnParentPress/OnParentRelease
 * to swap visuals and enable the body colliders only while held. Touching a collider tagged
 * "Injection" locks the tool, moves the needle into place and, one second later, enables the
 * plunger's collider. DragTheBack then starts the drain. The repeating OperateInjection tick
 * lowers the fluid fill and, once it is empty, pulls the needle out, enables "Cream1" and fades
 * the cotton swab.
 */
using UnityEngine;

public class InjectionScript : MonoBehaviour {


	public GameObject gesture;
	bool InjectionDone;
	public GameObject injectionNeedle;
	public GameObject injectionTable, injectionBase;
	public GameObject bodyInjection;
	public GameObject injectionGesture2;
	public GameObject injectionBack;
	public GameObject injectionFluid;
	bool startInjecting;
	bool removeInjection;
	public GameObject cootonSwab;
	public GameObject bodyInjection0;

	void Start(){
		
		InjectionDone = false;
		startInjecting = false;
		removeInjection = false;

		// Starts after 1 s and ticks every 0.04 s (25 ticks per second) for the object's whole
		// lifetime.
		InvokeRepeating ("OperateInjection", 1, 0.04f);
	}

	void OperateInjection()
	{

		// Each tick drains 0.01, so a full fill of 1.0 empties in 100 ticks, about 4 s.
		if(injectionFluid.GetComponent<UITexture>().fillAmount  > 0 && startInjecting)
				injectionFluid.GetComponent<UITexture>().fillAmount -= 0.01f;
		else if(injectionFluid.GetComponent<UITexture>().fillAmount <= 0 )
		{
			// removeInjection latches so the withdrawal tween and RemoveInjection are scheduled
			// only once, even though the tick keeps running at zero fill.
			if(!removeInjection)
			{
				startInjecting = false;
				Vector3 targetPos = new Vector3(bodyInjection.transform.position.x - 0.1f,bodyInjection.transform.position.y + 0.05f,0);
				TweenPosition.Begin(gameObject,0.7f,targetPos,true);
				Invoke("RemoveInjection",0.8f);
				removeInjection = true;
			}
		}

	}

	public void OnParentPress()
	{
		// Cancels a reset queued by an earlier release, so a quick re-grab does not swap the
		// needle back to its table image.
		CancelInvoke ("ResetImages");
		injectionNeedle.SetActive (true);
		injectionTable.SetActive (false);
		injectionBase.SetActive (true);
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		if(!InjectionDone)
		{
			injectionTable.GetComponent<TweenScale>().enabled = false;
			gesture.SetActive (false);
			this.transform.parent.localScale = new Vector3(1.5f,1.5f,1.5f);
		}
		// The body colliders are live only while the tool is held, so the injection trigger cannot
		// fire from a dropped tool.
		bodyInjection0.GetComponent<BoxCollider> ().enabled = true;
		bodyInjection.GetComponent<BoxCollider> ().enabled = true;
	}
	public void OnParentRelease()
	{
		if(!InjectionDone)
		{
			gesture.SetActive (true);
			Vector3 targetPos = new Vector3(injectionBase.transform.position.x,injectionBase.transform.position.y,0);
			TweenPosition.Begin(transform.parent.gameObject,0.4f,targetPos,true);
			Invoke("ResetImages",0.6f);
		}
		bodyInjection0.GetComponent<BoxCollider> ().enabled = false;
		bodyInjection.GetComponent<BoxCollider> ().enabled = false;
	}

	
	void OnTriggerEnter (Collider other) {


		if(other.gameObject.tag == "Injection")
		{
			InjectionDone = true;
			// Disabling the parent's collider, drag and ToolController keeps
			// OnParentPress/OnParentRelease and the return tween from moving the needle away after
			// it has docked.
			transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
			transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
			// Stops 0.1 left and 0.05 above the target, which is the same offset the withdrawal
			// tween uses later.
			Vector3 targetPos = new Vector3(other.transform.position.x - 0.1f,other.transform.position.y + 0.05f,0);
			TweenPosition.Begin(gameObject,0.7f,targetPos,true);
			Invoke("InjectTheInjection",1);
		}
	}

	void InjectTheInjection()
	{

		SoundManager.Instance.PlayInjectionSound();
		injectionGesture2.SetActive (true);
		Vector3 targetPos = new Vector3(bodyInjection.transform.position.x,bodyInjection.transform.position.y,0);
		TweenPosition.Begin(gameObject,0.7f,targetPos,true);
		// Enabling the plunger collider here is what makes DragTheBack reachable; it stays
		// disabled until the needle is in place.
		injectionBack.GetComponent<BoxCollider> ().enabled = true;

	}

	public void DragTheBack()
	{
		injectionGesture2.SetActive (false);
		startInjecting = true;

		injectionBack.GetComponent<TweenPosition> ().PlayForward ();
		// Turning the collider off again means the plunge can happen only once.
		injectionBack.GetComponent<BoxCollider> ().enabled = false;
	}

	public void RemoveInjection()
	{
		// SendMessageUpwards calls EnableNextItem with "Cream1" on this object and its parents.
		SendMessageUpwards("EnableNextItem","Cream1");
		Vector3 targetPos = new Vector3(injectionBase.transform.position.x,injectionBase.transform.position.y,0);
		TweenPosition.Begin(gameObject,0.7f,targetPos,true);
		cootonSwab.GetComponent<TweenAlpha> ().PlayForward ();
		// The 0.9 s delay lets the 0.7 s return tween finish before the images swap back.
		Invoke("ResetImages",0.9f);

	}

	void ResetImages()
	{
		this.transform.parent.localScale = new Vector3(1.2f,1.2f,1.2f);
		injectionNeedle.SetActive (false);
		injectionTable.SetActive (true);
		injectionBase.SetActive (false);
	}
}
