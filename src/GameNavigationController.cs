using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the stack of open panels. Each push makes a fresh panel from the state's prefab, so its
/// Start runs anew on every visit.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController> {

	public enum GameState { MainMenu, SelectionScene, RemoverScene1, FinalScene, PrivacyPolicy, RateUsPopUp }

	/// <summary>
	/// One prefab for each GameState, in the order of the enum.
	/// </summary>
	public GameObject[] panelPrefabs;

	List<GameState> states = new List<GameState>();
	List<GameObject> panels = new List<GameObject>();

	void Start () {
		PushPanel(GameState.MainMenu);
	}

	public void PushPanel(GameState state)
	{
		if (panels.Count > 0)
			panels[panels.Count - 1].SetActive(false);
		GameObject panel = Instantiate(panelPrefabs[(int)state]);
		panel.transform.parent = transform;
		panel.SetActive(true);
		states.Add(state);
		panels.Add(panel);
	}

	public void PopMenu()
	{
		Destroy(panels[panels.Count - 1]);
		panels.RemoveAt(panels.Count - 1);
		states.RemoveAt(states.Count - 1);
		panels[panels.Count - 1].SetActive(true);
	}

	public void PopMenuToState(GameState state)
	{
		while (states[states.Count - 1] != state)
			PopMenu();
	}
}
