using UnityEngine;

/// <summary>
/// Sits on a dragged tool whose script is on a child. While enabled, it hands the tool's press and
/// release on to the children as OnParentPress and OnParentRelease, and its trigger contacts as
/// they are.
/// </summary>
public class ToolController : MonoBehaviour {

	void OnPress (bool press) {
		SendToChildren(press ? "OnParentPress" : "OnParentRelease", null);
	}

	void OnTriggerEnter (Collider other) {
		SendToChildren("OnTriggerEnter", other);
	}

	void OnTriggerStay (Collider other) {
		SendToChildren("OnTriggerStay", other);
	}

	void SendToChildren (string message, Collider other) {
		if (!enabled)
			return;
		foreach (Transform child in transform)
			child.gameObject.SendMessage(message, other);
	}
}
