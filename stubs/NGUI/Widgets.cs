// Small replacement for NGUI (not NGUI itself): the progress bar, dragging, centring and button
// messages.
using System;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float mValue;

	public float value
	{
		get => mValue;
		set => mValue = Math.Clamp(value, 0f, 1f);
	}
}

/// <summary>Moves its object by the drag, while enabled.</summary>
public class UIDragObject : MonoBehaviour
{
	void OnDrag(Vector3 delta)
	{
		if (enabled)
			transform.position += delta;
	}
}

public class UICenterOnChild : MonoBehaviour { }

/// <summary>
/// On click sends functionName to target: with the clicked object's name where the method takes a
/// string, else with the clicked object.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		bool takesName = Array.Exists(target.GetComponents<MonoBehaviour>(), receiver =>
			Messages.Find(receiver.GetType(), functionName)?.GetParameters() is [{ ParameterType: var type }] && type == typeof(string));
		target.SendMessage(functionName, takesName ? gameObject.name : gameObject);
	}
}
