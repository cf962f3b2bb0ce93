// The scene in code: what a Unity scene and its prefabs would hold, built from the game's own
// classes, with plain placeholder sizes and positions.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	/// <summary>The shelf tools, in the order EnableNextItem names them.</summary>
	public static readonly string[] tools = { "CottonSwab", "Injection", "Cream1", "Spray1", "Laser1", "Spray2", "Laser2", "IcePack", "Cream2" };

	/// <summary>Builds the persistent objects and returns them; the panel prefabs hang on the navigation.</summary>
	public static List<GameObject> Build()
	{
		GameObject camera = Make("Main Camera", null);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// Set up with the tag at construction; GameManager is a root object, so its Awake runs as
		// soon as it is added.
		GameObject gameManager = new GameObject("GameManager") { tag = "GameManager" };
		gameManager.AddComponent<GameManager>();
		GameObject sound = Make("SoundManager", null);
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		// The object is active, so AddComponent has already run SoundManager's Awake; these fields
		// are set only after it.
		soundManager.inGameLoopAudioSource = sound.AddComponent<AudioSource>();
		soundManager.isMultipleSounds = true;
		// Gives every public AudioClip field of SoundManager a clip named after the field, so each
		// sound has a named clip.
		foreach (FieldInfo field in typeof(SoundManager).GetFields())
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(soundManager, new AudioClip { name = field.Name });
		GameObject shine = Make("ShineParticles", null);
		// EmitShineParticles requires a ParticleEmitter, so AddComponent adds one first; the same
		// holds for the two emitters below.
		shine.AddComponent<EmitShineParticles>();
		GameObject celebration = Make("CelebrationParticles", null);
		celebration.AddComponent<EmitCelebrationParticle>();
		GameObject selection = Make("SelectionParticles", null);
		selection.AddComponent<EmitSelectionParticle>();
		GameObject navigation = Make("GameNavigationController", null);
		// The order must match GameState: MainMenu, SelectionScene, RemoverScene1, FinalScene,
		// PrivacyPolicy, RateUsPopUp, because PushPanel indexes this array by the enum value. The
		// prefabs stay unparented and inactive; only their copies are shown.
		navigation.AddComponent<GameNavigationController>().panelPrefabs = new[] { MainMenu(), Selection(), Remover(), Final(), Privacy(), Rate() };
		// The navigation goes last, because Host.TopPanel reads the panels from the final entry.
		return new List<GameObject> { camera, gameManager, sound, shine, celebration, selection, navigation };
	}

	static GameObject MainMenu()
	{
		// Built inactive, so no behaviour on the prefab wakes. An instance wakes when PushPanel
		// activates it.
		GameObject panel = Make("MainMenu", null, active: false);
		MainMenuPanel menu = panel.AddComponent<MainMenuPanel>();
		// Each button targets its own panel, so clicks reach the panel script under the given
		// function name.
		Button("Play", panel, panel, "OnClickPlay", 0, 200);
		Button("PrivacyPolicy", panel, panel, "OnClickPrivacyPolicy", 0, 100);
		Button("MoreGames", panel, panel, "OnClickMoreGames", 0, 0);
		Button("FeedBack", panel, panel, "OnClickFeedBack", 0, -100);
		GameObject soundButton = Button("Sound", panel, panel, "SoundOnBtnCallBack", 0, -200);
		// Both icons are children of the Sound button, with the off icon hidden at the start.
		menu.musicOn = Make("MusicOn", soundButton);
		menu.musicOff = Make("MusicOff", soundButton, active: false);
		return panel;
	}

	static GameObject Privacy()
	{
		GameObject panel = Make("PrivacyPolicy", null, active: false);
		panel.AddComponent<PrivacyPolicyPanel>();
		Button("Ok", panel, panel, "OnOkButtonClicked", 0, -200);
		return panel;
	}

	static GameObject Rate()
	{
		GameObject panel = Make("RateUsPopUp", null, active: false);
		RateScript rate = panel.AddComponent<RateScript>();
		rate.emptyStar = Art("emptyStar");
		rate.fullStar = Art("fullStar");
		rate.starsRoot = Make("Stars", panel);
		for (int star = 1; star <= 5; star++)
			Button(star.ToString(), rate.starsRoot, panel, "btnStarClicked", star * 100 - 300, 0).AddComponent<UITexture>().mainTexture = rate.emptyStar;
		Button("Rate", panel, panel, "btnRate", -100, -200);
		Button("NotNow", panel, panel, "btnNotNow", 100, -200);
		return panel;
	}

	static GameObject Selection()
	{
		GameObject panel = Make("SelectionScene", null, active: false);
		SelectionScreenPanel selection = panel.AddComponent<SelectionScreenPanel>();
		selection.selectionGrid = Make("SelectionGrid", panel);
		// Centring starts off. The slide-in's finish sends ActiveCenterOnChild to the panel.
		selection.selectionGrid.AddComponent<UICenterOnChild>().enabled = false;
		TweenPosition slideIn = Slide(selection.selectionGrid, new Vector3(-1000, 0, 0), Vector3.zero);
		// Unlike the other slides, this one is enabled at once, so the grid moves from x -1000 to
		// 0 over 0.5 seconds after the panel opens.
		slideIn.enabled = true;
		slideIn.eventReceiver = panel;
		slideIn.callWhenFinished = "ActiveCenterOnChild";
		for (int character = 0; character < 3; character++)
			Button(character.ToString(), selection.selectionGrid, panel, "OnCharacterSelection", character * 300 - 300, 0);
		return panel;
	}

	static GameObject Remover()
	{
		GameObject panel = Make("RemoverScene1", null, active: false);
		TattuRemoverPanel remover = panel.AddComponent<TattuRemoverPanel>();
		remover.character = Make("Character", panel);
		remover.character.AddComponent<UITexture>();
		remover.tattu = Make("Tattoo", panel);
		UITexture tattoo = remover.tattu.AddComponent<UITexture>();
		remover.cottonSawab = Area("CottonSwabArea", "CottonSwab", panel);
		remover.cream1 = Area("Cream1Area", "Cream1", panel);
		remover.cream2 = Area("Cream2Area", "Cream2", panel);
		remover.waterDrops = Area("WaterDrops", "WaterDrop", panel);
		remover.redNess = Area("RedNess", "RedNess", panel);
		remover.injectionPoint = InjectionPoint("InjectionPoint", panel);
		remover.injectionPoint1 = InjectionPoint("InjectionPoint1", panel);
		// The bar sits inside a frame that starts hidden at y 600, and every tool below shares
		// this one bar.
		GameObject progressBar = Make("ProgressBar", Make("ProgressFrame", panel, 0, 600, active: false));
		progressBar.AddComponent<UIProgressBar>();
		remover.mainGrids = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			remover.mainGrids[i] = Make("Grid" + (i + 1), panel, 0, 1000, active: false);
			// Each grid gets two TweenPositions. The first slides in from y 1100 to 1000 and the
			// second slides out from 1000 to 1100. TweenPosition.Begin reuses the first one, so
			// this order matters.
			Slide(remover.mainGrids[i], new Vector3(0, 1100, 0), new Vector3(0, 1000, 0));
			Slide(remover.mainGrids[i], new Vector3(0, 1000, 0), new Vector3(0, 1100, 0));
		}
		remover.nextButton = Button("NextButton", panel, panel, "NextButtonClicked", 0, -700);
		remover.nextButton.SetActive(false);
		remover.shelfItems = new GameObject[tools.Length];
		remover.shelfItemsGestures = new GameObject[tools.Length];
		for (int i = 0; i < tools.Length; i++)
		{
			// For example, i = 0 gives x -1200, i = 4 gives 0 and i = 8 gives 1200, each 300
			// apart.
			float x = i * 300 - 1200;
			remover.shelfItems[i] = Make(tools[i], panel, x, 800);
			Box(remover.shelfItems[i], 80);
			Pulse(remover.shelfItems[i]);
			remover.shelfItems[i].AddComponent<UIDragObject>();
			// Must come before the TableItem reads below, which take this texture as the tool's
			// look on the table.
			remover.shelfItems[i].AddComponent<UITexture>().mainTexture = Art(tools[i] + "OnTable");
			// The hint shares the tool's x and hangs at y 650, below the shelf's y 800.
			remover.shelfItemsGestures[i] = Hint(tools[i] + "Hint", panel, x);
		}
		GameObject[] shelf = remover.shelfItems, hints = remover.shelfItemsGestures;

		CottonSwab cottonSwab = shelf[0].AddComponent<CottonSwab>();
		cottonSwab.gesture = hints[0];
		cottonSwab.progressBar = progressBar;
		cottonSwab.buttonbg = Slot(shelf[0], panel);
		cottonSwab.cotton = Art("cotton");
		cottonSwab.TableItem = cottonSwab.GetComponent<UITexture>().mainTexture;

		// The syringe script sits on a child, so the ToolController on the shelf item passes
		// presses and trigger contacts down to it.
		shelf[1].AddComponent<ToolController>();
		GameObject syringe = Make("Syringe", shelf[1]);
		InjectionScript injection = syringe.AddComponent<InjectionScript>();
		injection.gesture = hints[1];
		// The needle hangs from the shelf item, not from the syringe, and starts hidden.
		injection.injectionNeedle = Make("InjectionNeedle", shelf[1], active: false);
		// One object serves both the injection script and the remover panel.
		injection.injectionTable = remover.injectionTable = Make("InjectionOnTable", shelf[1]);
		Pulse(injection.injectionTable);
		injection.injectionBase = Slot(shelf[1], panel);
		injection.bodyInjection = remover.injectionPoint;
		injection.bodyInjection0 = remover.injectionPoint1;
		injection.injectionGesture2 = Make("InjectionBackHint", panel, active: false);
		injection.injectionBack = Make("InjectionBack", syringe, 0, 50);
		// The plunger's collider starts off, so it cannot be touched until something enables it.
		Box(injection.injectionBack, 40).enabled = false;
		// Slides the plunger from local y 50 to 90.
		Slide(injection.injectionBack, new Vector3(0, 50, 0), new Vector3(0, 90, 0));
		UIButtonMessage pull = injection.injectionBack.AddComponent<UIButtonMessage>();
		pull.target = syringe;
		// Clicking the plunger sends DragTheBack to the syringe object.
		pull.functionName = "DragTheBack";
		injection.injectionFluid = Make("InjectionFluid", syringe);
		injection.injectionFluid.AddComponent<UITexture>();
		injection.cootonSwab = remover.cottonSawab;

		shelf[2].AddComponent<ToolController>();
		// This script sits on the shelf item itself, so it gets OnPress directly rather than
		// through the ToolController.
		ApplyCream1Tube tube = shelf[2].AddComponent<ApplyCream1Tube>();
		tube.gesture = hints[2];
		tube.buttonbg = Slot(shelf[2], panel);
		tube.creamtube = Art("creamTube");
		tube.TableItem = tube.GetComponent<UITexture>().mainTexture;
		tube.cream1Gesture2 = Make("CreamDropHint", panel, active: false);
		// The drop starts hidden at y 500, under the panel rather than the tube.
		tube.creamDrop = Make("CreamDrop", panel, 0, 500, active: false);
		Box(tube.creamDrop, 60);
		tube.creamDrop.AddComponent<UIDragObject>();
		Pulse(tube.creamDrop);
		for (int i = 0; i < 6; i++)
			Slide(tube.creamDrop, new Vector3(0, 500, 0), new Vector3(0, 450, 0));
		ApplyCreamDrop drop = tube.creamDrop.AddComponent<ApplyCreamDrop>();
		drop.gesture = tube.cream1Gesture2;
		drop.progressBar = progressBar;
		TweenAlpha creamFade = remover.cream1.GetComponent<TweenAlpha>();
		creamFade.eventReceiver = shelf[2];
		// When the cream area's fade ends, RepositionTube is sent to the tube's shelf item, where
		// ApplyCream1Tube sits.
		creamFade.callWhenFinished = "RepositionTube";

		ApplySpray1 spray1 = shelf[3].AddComponent<ApplySpray1>();
		spray1.gesture = hints[3];
		spray1.progressBar = progressBar;
		spray1.buttonbg = Slot(shelf[3], panel);
		spray1.spray = Art("spray");
		spray1.TableItem = spray1.GetComponent<UITexture>().mainTexture;
		// The particles live on their own child of the shelf item.
		spray1.sprayParticle = Make("Spray1Particles", shelf[3]).AddComponent<ParticleEmitter>();
		spray1.tattu = tattoo;

		// The out arguments write straight into the remover's fields, so the panel and the laser
		// share one table object.
		ApplyLaser1 laser1 = Handheld<ApplyLaser1>(shelf[4], panel, out GameObject laser1OnScreen, out remover.laserOnTable, out GameObject laser1Base);
		laser1.gesture = hints[4];
		laser1.laserOnScreen = laser1OnScreen;
		laser1.laserOnTable = remover.laserOnTable;
		laser1.laserBase = laser1Base;
		laser1.progressBar = progressBar;
		// laser1.gameObject is the Head child made by Handheld, so the emitter goes there, not on
		// the shelf item.
		laser1.laserParticle = laser1.gameObject.AddComponent<ParticleEmitter>();
		laser1.tattu = tattoo;

		ApplySpray2 spray2 = Handheld<ApplySpray2>(shelf[5], panel, out GameObject spray2OnScreen, out remover.spray2OnTable, out GameObject spray2Base);
		spray2.gesture = hints[5];
		spray2.spray2OnScreen = spray2OnScreen;
		spray2.sprayOnTable = remover.spray2OnTable;
		spray2.spray2Base = spray2Base;
		spray2.progressBar = progressBar;
		spray2.sprayParticle = spray2.gameObject.AddComponent<ParticleEmitter>();
		spray2.tattu = tattoo;

		ApplyLaser2 laser2 = Handheld<ApplyLaser2>(shelf[6], panel, out GameObject laser2OnScreen, out remover.laser2OnTable, out GameObject laser2Base);
		laser2.gesture = hints[6];
		laser2.laserOnScreen = laser2OnScreen;
		laser2.laserOnTable = remover.laser2OnTable;
		laser2.laserBase = laser2Base;
		laser2.progressBar = progressBar;
		laser2.laserParticle = laser2.gameObject.AddComponent<ParticleEmitter>();
		laser2.tattu = tattoo;

		ApplyIcePack icePack = shelf[7].AddComponent<ApplyIcePack>();
		icePack.gesture = hints[7];
		icePack.progressBar = progressBar;
		icePack.buttonbg = Slot(shelf[7], panel);
		icePack.ice = Art("ice");
		icePack.TableItem = icePack.GetComponent<UITexture>().mainTexture;
		// The ice pack works on the redness area's texture widget, whose alpha starts at 0.
		icePack.redNess = remover.redNess.GetComponent<UITexture>();

		ApplyCreamDrop2 cream2 = shelf[8].AddComponent<ApplyCreamDrop2>();
		cream2.gesture = hints[8];
		cream2.progressBar = progressBar;
		// The table object is a child of the shelf item, shared with the remover panel through the
		// chained assignment.
		cream2.tableItem = remover.cream2OnTable = Make("Cream2OnTable", shelf[8]);
		Pulse(cream2.tableItem);
		return panel;
	}

	static GameObject Final()
	{
		GameObject panel = Make("FinalScene", null, active: false);
		FinalScreen final = panel.AddComponent<FinalScreen>();
		final.characters = new GameObject[3];
		var tattoos = new GameObject[3][];
		for (int c = 0; c < 3; c++)
		{
			// Characters sit at x -300, 0 and 300. Each one holds two tattoo children, passed on
			// as one array per character.
			final.characters[c] = Make("Character" + c, panel, c * 300 - 300, 0);
			tattoos[c] = new[] { Make("Character" + c + "Tattoo0", final.characters[c]), Make("Character" + c + "Tattoo1", final.characters[c]) };
		}
		final.tattuFirstCharacter = tattoos[0];
		final.tattuSecondCharacter = tattoos[1];
		final.tattuThirdCharacter = tattoos[2];
		// The four buttons are spaced 200 apart, from x -300 to 300, at y -300.
		Button("Home", panel, panel, "OnClickHome", -300, -300);
		Button("NextCharacter", panel, panel, "OnClickNextCharacter", -100, -300);
		Button("Share", panel, panel, "OnClickSharing", 100, -300);
		Button("MoreGames", panel, panel, "OnClickMoreGames", 300, -300);
		return panel;
	}

	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
	{
		var go = new GameObject(name);
		// The parent is set before the local position, so the position given is relative to the
		// parent. A null parent makes a root object.
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		// Objects start active; only an inactive request calls SetActive(false).
		if (!active)
			go.SetActive(false);
		return go;
	}

	static BoxCollider Box(GameObject go, float size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		// Flat box with zero depth, square in x and y.
		box.size = new Vector3(size, size, 0);
		return box;
	}

	static GameObject Button(string name, GameObject parent, GameObject target, string function, float x, float y)
	{
		GameObject button = Make(name, parent, x, y);
		// Every button gets the same 80-unit collider, which Host's Touch needs in order to reach
		// it.
		Box(button, 80);
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		return button;
	}

	static TweenPosition Slide(GameObject go, Vector3 from, Vector3 to)
	{
		TweenPosition tween = go.AddComponent<TweenPosition>();
		tween.from = from;
		tween.to = to;
		tween.duration = 0.5f;
		// Left disabled, so the tween waits until a caller enables it or TweenPosition.Begin
		// restarts it. Duration is 0.5 seconds.
		tween.enabled = false;
		return tween;
	}

	static void Pulse(GameObject go)
	{
		TweenScale tween = go.AddComponent<TweenScale>();
		tween.from = Vector3.one;
		// Grows from normal size to 1.2 times; disabled until played.
		tween.to = new Vector3(1.2f, 1.2f, 1.2f);
		tween.duration = 0.5f;
		tween.enabled = false;
	}

	/// <summary>A treatment area: invisible until a tool fills it, with its fade from 1 to 0.</summary>
	static GameObject Area(string name, string tag, GameObject panel)
	{
		GameObject area = Make(name, panel);
		// The tag lets code find the area by tag or tell it apart in a trigger contact.
		area.tag = tag;
		area.AddComponent<UITexture>().alpha = 0f;
		Box(area, 80);
		TweenAlpha fade = area.AddComponent<TweenAlpha>();
		// Only the end value is set; the start keeps TweenAlpha's default of 1.
		fade.to = 0f;
		fade.enabled = false;
		return area;
	}

	static GameObject InjectionPoint(string name, GameObject panel)
	{
		GameObject point = Make(name, panel);
		point.tag = "Injection";
		// A small 20-unit collider that starts disabled.
		Box(point, 20).enabled = false;
		return point;
	}

	/// <summary>A hint with a move and a turn for each character and pose.</summary>
	static GameObject Hint(string name, GameObject panel, float x)
	{
		GameObject hint = Make(name, panel, x, 650, active: false);
		for (int i = 0; i < 6; i++)
		{
			// Each slide moves the hint from y 650 down to 600 at its own x.
			Slide(hint, new Vector3(x, 650, 0), new Vector3(x, 600, 0));
			TweenRotation turn = hint.AddComponent<TweenRotation>();
			// The turn starts from the default zero angles and ends at 20 degrees around z.
			turn.to = new Vector3(0, 0, 20);
			turn.enabled = false;
		}
		return hint;
	}

	/// <summary>The tool's place on the shelf, shown while the tool is away.</summary>
	static GameObject Slot(GameObject tool, GameObject panel) => Make(tool.name + "Slot", panel, tool.transform.localPosition.x, tool.transform.localPosition.y, active: false);

	/// <summary>A tool whose script sits on a child, under a ToolController.</summary>
	static T Handheld<T>(GameObject tool, GameObject panel, out GameObject onScreen, out GameObject onTable, out GameObject toolBase) where T : MonoBehaviour
	{
		// The ToolController goes on the shelf item and the script goes on the Head child, so
		// presses and trigger contacts reach the script through the controller.
		tool.AddComponent<ToolController>();
		onScreen = Make(tool.name + "OnScreen", tool, active: false);
		// The table object starts visible, while the on-screen one starts hidden.
		onTable = Make(tool.name + "OnTable", tool);
		Pulse(onTable);
		toolBase = Slot(tool, panel);
		return Make(tool.name + "Head", tool).AddComponent<T>();
	}

	/// <summary>
	/// Every texture is 64 by 64, so MakePixelPerfect sizes a widget to 64.
	/// </summary>
	static Texture Art(string name) => new Texture { name = name, width = 64, height = 64 };
}
