// Small replacement for NGUI (not NGUI itself): tweens of position, scale, rotation and alpha.
using System;
using UnityEngine;

/// <summary>
/// While enabled, moves its value from `from` towards `to` over duration; at the end it stops and
/// sends callWhenFinished to eventReceiver.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	protected float factor;

	public void PlayForward() => enabled = true;

	public void ResetToBeginning()
	{
		factor = 0f;
		Sample(0f);
	}

	void Update()
	{
		factor = Math.Min(1f, factor + (duration > 0f ? Time.deltaTime / duration : 1f));
		Sample(factor);
		if (factor < 1f)
			return;
		enabled = false;
		if (eventReceiver && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished);
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace;

	protected override void Sample(float factor)
	{
		Vector3 value = from * (1f - factor) + to * factor;
		if (worldSpace)
			transform.position = value;
		else
			transform.localPosition = value;
	}

	/// <summary>Plays the object's first TweenPosition, or a new one, from where it stands to pos.</summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.worldSpace = worldSpace;
		tween.factor = 0f;
		tween.enabled = true;
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float factor) => transform.localScale = from * (1f - factor) + to * factor;
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float factor) => transform.localEulerAngles = from * (1f - factor) + to * factor;
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Sample(float factor) => GetComponent<UITexture>().alpha = from * (1f - factor) + to * factor;
}
