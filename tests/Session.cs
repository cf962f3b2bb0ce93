using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's scene, started as the player starts it and driven by the same typed touches; what
/// the player sees and hears is read from the output.
/// </summary>
public sealed class Session : IDisposable
{
	readonly StringWriter output = new StringWriter();
	public readonly Host host;

	public Session()
	{
		Console.SetOut(output);
		host = new Host();
	}

	/// <summary>Runs the lines and returns what they printed, or what was printed since the last read.</summary>
	public string Do(params string[] lines)
	{
		foreach (string line in lines)
			host.Do(line);
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	public string Panel => host.TopPanel.name;

	public GameObject Find(string name) => host.Find(name);

	public T Get<T>(string name) => host.Find(name).GetComponent<T>();

	/// <summary>The shelf tools that can be picked up.</summary>
	public string[] Offered() => Scene.tools.Where(tool => Get<BoxCollider>(tool).enabled).ToArray();

	public void OpenTreatment(int character, int pose, int tattoo)
	{
		Do("click Play");
		GameManager.Instance.posNumber = pose;
		GameManager.Instance.tattooNumber = tattoo;
		Do("click " + character, "wait 1.5");
	}

	/// <summary>Lets go of the tool and picks it up again before its delayed reset has run, and holds it.</summary>
	public void PressAgain(string tool) => Do("press " + tool, "release", "wait 0.2", "press " + tool, "wait 0.4");

	/// <summary>Rubs the tool on the area until it is done, and lets go.</summary>
	public string Use(string tool, string area) => Do("press " + tool, "drag " + area, "wait 4.5", "release", "wait 1.5");

	public void Dispose()
	{
		foreach (GameObject prefab in host.scene[host.scene.Count - 1].GetComponent<GameNavigationController>().panelPrefabs)
			UnityEngine.Object.Destroy(prefab);
		foreach (GameObject root in host.scene)
			UnityEngine.Object.Destroy(root);
		PlayerLoop.Run(0.02f);
		GameManager.applicationIsQuitting = false;
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		AdvertisementManager.Instance.firstSessionPlayed = false;
	}
}
