// The host: plays Unity's part for the game. It builds the scene, runs the player loop and turns
// typed lines into the touches NGUI would deliver.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Host
{
	/// <summary>
	/// Built by the field initializer before the constructor body runs. Scene.Build puts the
	/// navigation object last in the list, and TopPanel relies on that.
	/// </summary>
	public readonly List<GameObject> scene = Scene.Build();
	GameObject pressed;
	GameObject shownPanel;

	static void Main()
	{
		var host = new Host();
		string line;
		while ((line = Console.ReadLine()) != null)
			host.Do(line);
	}

	public Host()
	{
		// Runs one 0.02-second step of the loop before the first panel is reported, the same step
		// that follows each touch command.
		PlayerLoop.Run(0.02f);
		ShowPanel();
	}

	/// <summary>The panel on top: the last one the navigation shows.</summary>
	public GameObject TopPanel
	{
		get
		{
			GameObject top = null;
			// Panels are the navigation's children in push order, so the last active one wins. A
			// null result means no panel is active yet.
			foreach (Transform panel in scene[scene.Count - 1].transform)
				if (panel.gameObject.activeSelf)
					top = panel.gameObject;
			return top;
		}
	}

	public void Do(string line)
	{
		// Splits only at the first run of spaces, so a name may hold spaces: "press Main Camera"
		// gives "press" and "Main Camera". A blank line gives no words and falls through to the
		// help text.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words[1] : "";
		switch (words.Length > 0 ? words[0] : "")
		{
			case "click":
				Touch(name)?.SendMessage("OnClick");
				break;
			case "press":
				// Remembered so that drag and release reach the same object. A failed press stores
				// null, and later drags then do nothing.
				pressed = Touch(name);
				pressed?.SendMessage("OnPress", true);
				break;
			case "drag":
				GameObject target = Find(name);
				if (pressed != null && target != null)
					pressed.SendMessage("OnDrag", target.transform.position - pressed.transform.position);
				break;
			case "release":
				pressed?.SendMessage("OnPress", false);
				pressed = null;
				break;
			case "wait":
				// Parsed in the invariant culture, so "0.5" works in any locale. A bad number
				// shows the help text, and the return skips the extra 0.02-second step.
				if (!float.TryParse(name, CultureInfo.InvariantCulture, out float seconds))
					goto default;
				PlayerLoop.Run(seconds);
				ShowPanel();
				return;
			case "show":
				Show(name);
				return;
			default:
				Console.WriteLine("commands: click NAME, press NAME, drag TARGET, release, wait SECONDS, show NAME");
				return;
		}
		PlayerLoop.Run(0.02f);
		ShowPanel();
	}

	void ShowPanel()
	{
		GameObject top = TopPanel;
		// Prints only when the top panel changes. A null top while shownPanel is still null prints
		// nothing.
		if (top == shownPanel)
			return;
		shownPanel = top;
		Console.WriteLine("panel: " + top.name);
	}

	/// <summary>What a touch reaches: an active object with an enabled BoxCollider in the top panel.</summary>
	GameObject Touch(string name)
	{
		// Only the name and the collider's enabled flag are checked, not the collider's size or
		// position.
		GameObject touched = Search(TopPanel.transform, name, go => go.activeInHierarchy && go.GetComponent<BoxCollider>() is { enabled: true });
		if (touched == null)
			Console.WriteLine("nothing to touch at " + name);
		return touched;
	}

	/// <summary>The named object in the top panel, else anywhere in the scene.</summary>
	public GameObject Find(string name)
	{
		GameObject found = Search(TopPanel.transform, name, go => true);
		foreach (GameObject root in scene)
			found ??= Search(root.transform, name, go => true);
		return found;
	}

	static GameObject Search(Transform root, string name, Func<GameObject, bool> fits)
	{
		// Depth-first: the object itself, then each child in order; the first match wins.
		if (root.gameObject.name == name && fits(root.gameObject))
			return root.gameObject;
		foreach (Transform child in root)
			if (Search(child, name, fits) is GameObject found)
				return found;
		return null;
	}

	void Show(string name)
	{
		GameObject go = Find(name);
		if (go == null)
		{
			Console.WriteLine(name + ": not found");
			return;
		}
		string text = name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", at " + go.transform.position;
		if (go.GetComponent<UITexture>() is UITexture widget)
			text += FormattableString.Invariant($", texture {(widget.mainTexture ? widget.mainTexture.name : "none")}, alpha {widget.alpha:0.###}, fill {widget.fillAmount:0.###}");
		if (go.GetComponent<UIProgressBar>() is UIProgressBar bar)
			text += FormattableString.Invariant($", value {bar.value:0.###}");
		if (go.GetComponent<BoxCollider>() is BoxCollider box)
			text += ", collider " + (box.enabled ? "on" : "off");
		Console.WriteLine(text);
	}
}
