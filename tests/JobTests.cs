/*
 * Drives a fresh Session per test through typed commands (click, press, drag, wait and release).
 * Each test then checks the top panel's name, object and component state, and the lines the stubs
 * print for sounds, particles, links and ads. Each Session sends Console output to its own writer,
 * so an assertion on a Do result sees only what that call printed. Delays in the game show only
 * after a wait long enough to cover them: in the selection test the panel has not changed 1.4 s
 * after the tap but has by 1.5 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job in JOBS.md, in its order.</summary>
public class JobTests
{
	[Fact]
	public void StartOpensTheMainMenuWithItsMusic()
	{
		using var game = new Session();
		Assert.Equal("MainMenu", game.Panel);
		// Do with no lines runs nothing and returns everything printed since the session began,
		// here the menu music started while the Session was built.
		Assert.Contains("sound: menuBGSound", game.Do());
		Assert.True(SoundManager.Instance.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PlayOpensTheSelection()
	{
		using var game = new Session();
		game.Do("click Play");
		Assert.Equal("SelectionScene", game.Panel);
	}

	[Fact]
	public void PrivacyNoticeOpensAndOkClosesIt()
	{
		using var game = new Session();
		game.Do("click PrivacyPolicy");
		Assert.Equal("PrivacyPolicy", game.Panel);
		game.Do("click Ok");
		Assert.Equal("MainMenu", game.Panel);
	}

	[Fact]
	public void RatingFillsTheStarsAndSendsLowRatingsToMailAndHighOnesToTheStore()
	{
		using var game = new Session();
		// Tapping star 4 and then star 2 leaves two stars filled, so the last tap sets the rating,
		// not the highest.
		game.Do("click FeedBack", "click 4", "click 2");
		Assert.Equal(new[] { "fullStar", "fullStar", "emptyStar", "emptyStar", "emptyStar" },
			new[] { "1", "2", "3", "4", "5" }.Select(star => game.Get<UITexture>(star).mainTexture.name));
		string low = game.Do("click Rate");
		Assert.Contains("analytics: event Feedback Rate Email 0", low);
		Assert.Contains("url: mailto:info@studio.example?subject=Deficiencies%20in%20Tattoo%20Removal&body=Hello!%20Following%20is", low);
		Assert.DoesNotContain("+", low);
		Assert.Equal("MainMenu", game.Panel);

		// Three stars already go to the store, so the line between mail and store lies between two
		// and three stars.
		string high = game.Do("click FeedBack", "click 3", "click Rate");
		Assert.Contains("analytics: event Feedback Rate Store 0", high);
		Assert.Contains("url: market://details?id=com.example.android.xtattooremoval", high);

		Assert.Contains("analytics: event Feedback NotNow NoFeedback 0", game.Do("click FeedBack", "click NotNow"));
		Assert.Equal("MainMenu", game.Panel);
	}

	[Fact]
	public void MoreGamesOpensTheAdNetworksPage()
	{
		using var game = new Session();
		Assert.Contains("ad: more apps (Default)", game.Do("click MoreGames"));
	}

	[Fact]
	public void SoundButtonMutesEverythingAndUnmutes()
	{
		using var game = new Session();
		game.Do("click Sound");
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(game.Find("MusicOff").activeSelf);
		Assert.False(game.Find("MusicOn").activeSelf);
		// Once muted, a click must print no sound line, since the stub AudioSource prints only
		// while AudioListener.volume is above zero.
		Assert.DoesNotContain("sound:", game.Do("click MoreGames"));

		game.Do("click Sound");
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(game.Find("MusicOn").activeSelf);
		Assert.False(game.Find("MusicOff").activeSelf);
	}

	[Fact]
	public void SelectionOpensTheTreatmentForTheTappedCharacterAfterItsParticles()
	{
		using var game = new Session();
		// The banner ad is expected within 0.6 s of opening the selection.
		Assert.Contains("ad: banner shown", game.Do("click Play", "wait 0.6"));
		Assert.True(game.Get<UICenterOnChild>("SelectionGrid").enabled);

		// Particles have played 1.4 s after the tap, but the panel only changes in the next 0.1 s,
		// so the delay lies between 1.4 and 1.5 s.
		Assert.Contains("particles: SelectionParticles", game.Do("click 2", "wait 1.4"));
		Assert.Equal("SelectionScene", game.Panel);
		game.Do("wait 0.1");
		Assert.Equal("RemoverScene1", game.Panel);
		Assert.Equal(2, GameManager.Instance.selectedCharacterIndex);
		// Pose and tattoo numbers must fall in 0 to 1 and 0 to 2.
		Assert.InRange(GameManager.Instance.posNumber, 0, 1);
		Assert.InRange(GameManager.Instance.tattooNumber, 0, 2);
	}

	[Fact]
	public void TreatmentLaysOutTheArtForTheCharacterPoseAndTattoo()
	{
		using var game = new Session();
		// OpenTreatment sets pose 0 and tattoo 2 on the GameManager before tapping character 1, so
		// the art and positions below belong to that combination.
		game.OpenTreatment(1, 0, 2);
		UITexture character = game.Get<UITexture>("Character"), tattoo = game.Get<UITexture>("Tattoo");
		Assert.Equal("Characters/1", character.mainTexture.name);
		Assert.Equal("Characters/1/0/2", tattoo.mainTexture.name);
		Assert.Equal((1344, 1691), (character.width, character.height));
		Assert.Equal((405, 226), (tattoo.width, tattoo.height));
		Assert.Equal(new Vector3(368, -124, 0), character.transform.localPosition);
		Assert.Equal(new Vector3(-373, 68, 0), tattoo.transform.localPosition);
		Assert.Equal(new Vector3(-327, 98, 0), game.Find("CottonSwabArea").transform.localPosition);
		Assert.Equal(new Vector3(-300, 93, 0), game.Find("InjectionPoint").transform.localPosition);
		Assert.True(game.Find("Grid1").activeSelf);
		// Offered lists the tools whose BoxCollider is enabled, so only the cotton swab can be
		// picked up at first.
		Assert.Equal(new[] { "CottonSwab" }, game.Offered());
		// The hint is hidden on opening and shows after one second of idling.
		Assert.False(game.Find("CottonSwabHint").activeSelf);
		game.Do("wait 1");
		Assert.True(game.Find("CottonSwabHint").activeSelf);
	}

	[Fact]
	public void WholeTreatmentHandsEachToolOnToTheNextAndToTheFinalScreen()
	{
		using var game = new Session();
		game.OpenTreatment(0, 0, 0);
		UITexture tattoo = game.Get<UITexture>("Tattoo"), fluid = game.Get<UITexture>("InjectionFluid");

		// Finishing the swab prints its shine particles and leaves only the injection on offer.
		Assert.Contains("particles: ShineParticles", game.Use("CottonSwab", "CottonSwabArea"));
		Assert.Equal(new[] { "Injection" }, game.Offered());

		game.PressAgain("Injection");
		Assert.True(game.Find("InjectionNeedle").activeSelf);
		// Holding the needle on InjectionPoint for 1.5 s fills the fluid to 1, and while it is
		// full no tool is offered.
		game.Do("press Injection", "drag InjectionPoint", "wait 1.5", "release", "wait 1");
		Assert.Equal(1f, fluid.fillAmount);
		Assert.Empty(game.Offered());
		// After going back from the injection view, the fluid drains to zero within 5.5 s, and
		// only then is the first cream offered.
		game.Do("click InjectionBack", "wait 5.5");
		Assert.True(fluid.fillAmount <= 0f);
		Assert.Equal(new[] { "Cream1" }, game.Offered());

		game.PressAgain("Cream1");
		Assert.Equal("creamTube", game.Get<UITexture>("Cream1").mainTexture.name);
		// Rubbing the tube for 2 s produces a cream drop, which is then used like a tool on the
		// same area.
		game.Do("press Cream1", "drag Cream1Area", "wait 2", "release");
		Assert.True(game.Find("CreamDrop").activeSelf);
		game.Use("CreamDrop", "Cream1Area");
		Assert.Equal(new[] { "Spray1" }, game.Offered());
		Assert.True(game.Find("Grid2").activeSelf);
		// The used tube sits back at its slot's position once the second row of tools is shown.
		Assert.Equal(game.Find("Cream1Slot").transform.position, game.Find("Cream1").transform.position);

		game.PressAgain("Spray1");
		Assert.Equal("spray", game.Get<UITexture>("Spray1").mainTexture.name);
		game.Use("Spray1", "WaterDrops");
		// Each spray or laser pass takes a quarter off the tattoo's alpha: 1, then 0.75, 0.5, 0.25
		// and 0.
		Assert.Equal(0.75f, tattoo.alpha, 0.01f);
		Assert.Equal(new[] { "Laser1" }, game.Offered());

		game.PressAgain("Laser1");
		Assert.True(game.Find("Laser1OnScreen").activeSelf);
		game.Use("Laser1", "RedNess");
		Assert.Equal(0.5f, tattoo.alpha, 0.01f);
		Assert.Equal(new[] { "Spray2" }, game.Offered());

		game.PressAgain("Spray2");
		Assert.True(game.Find("Spray2OnScreen").activeSelf);
		// Picking the second spray swaps its table image for the on-screen one.
		Assert.False(game.Find("Spray2OnTable").activeSelf);
		game.Use("Spray2", "WaterDrops");
		Assert.Equal(0.25f, tattoo.alpha, 0.01f);
		Assert.Equal(new[] { "Laser2" }, game.Offered());
		Assert.True(game.Find("Grid3").activeSelf);

		game.PressAgain("Laser2");
		Assert.True(game.Find("Laser2OnScreen").activeSelf);
		game.Use("Laser2", "RedNess");
		Assert.Equal(0f, tattoo.alpha, 0.01f);
		Assert.Equal(new[] { "IcePack" }, game.Offered());

		// Redness is read before the ice pack, so the drop of exactly 1 is measured against its
		// current value.
		float redness = game.Get<UITexture>("RedNess").alpha;
		game.PressAgain("IcePack");
		Assert.Equal("ice", game.Get<UITexture>("IcePack").mainTexture.name);
		game.Use("IcePack", "WaterDrops");
		Assert.Equal(redness - 1f, game.Get<UITexture>("RedNess").alpha, 0.01f);
		Assert.Equal(new[] { "Cream2" }, game.Offered());

		// Finishing the last cream shows the Next button, which leads to the final screen.
		game.Use("Cream2", "Cream2Area");
		Assert.True(game.Find("NextButton").activeSelf);
		game.Do("click NextButton");
		Assert.Equal("FinalScene", game.Panel);
	}

	[Fact]
	public void FinalScreenShowsTheTreatedCharacterAndLeadsHomeOrToTheNextCharacter()
	{
		using var game = new Session();
		game.OpenTreatment(1, 1, 0);
		// The test jumps to the final screen by sending NextButtonClicked to the top panel instead
		// of finishing the treatment.
		game.host.TopPanel.SendMessage("NextButtonClicked");
		string final = game.Do("wait 5.1");
		Assert.Contains("particles: CelebrationParticles", final);
		Assert.Contains("ad: interstitial GAMEOVER", final);
		// Only the treated character and tattoo are shown, here character 1 with tattoo 0 from
		// OpenTreatment(1, 1, 0).
		Assert.True(game.Find("Character1").activeSelf);
		Assert.False(game.Find("Character0").activeSelf);
		Assert.True(game.Find("Character1Tattoo0").activeSelf);
		Assert.False(game.Find("Character1Tattoo1").activeSelf);
		Assert.Contains("share: screenshot with \"Hey, Checkout this awesome game, its just amazing.\"", game.Do("click Share"));
		Assert.Contains("ad: more apps (Default)", game.Do("click MoreGames"));

		// NextCharacter goes back to the selection. A second trip to the final screen then leads
		// Home, which hides the banner and returns to the main menu.
		game.Do("click NextCharacter");
		Assert.Equal("SelectionScene", game.Panel);
		game.Do("click 0", "wait 1.5");
		game.host.TopPanel.SendMessage("NextButtonClicked");
		Assert.Contains("ad: banner hidden", game.Do("click Home"));
		Assert.Equal("MainMenu", game.Panel);
	}

	[Fact]
	public void PauseStopsGameTimeAndUnpauseRestartsIt()
	{
		using var game = new Session();
		game.Do("click Play", "click 0");
		// Pausing sets Time.timeScale to 0. The stub loop's steps then last no time, so the
		// selection delay started by the tap cannot run out during 3 s of waiting.
		GameManager.Instance.PauseGame();
		Assert.Equal(0f, Time.timeScale);
		game.Do("wait 3");
		Assert.Equal("SelectionScene", game.Panel);
		GameManager.Instance.UnPauseGame();
		// After unpausing, 1.5 s is enough for the pending switch to the treatment.
		game.Do("wait 1.5");
		Assert.Equal("RemoverScene1", game.Panel);
	}

	[Fact]
	public void SoundManagerPlaysOneToolLoopAtATimeAndMutes()
	{
		using var game = new Session();
		SoundManager sound = SoundManager.Instance;
		sound.PlayCreamApplySound();
		// Starting the spray loop replaces the cream loop on the single loop source rather than
		// playing both.
		sound.PlaySpraySound();
		Assert.Equal("sprayApplySound", sound.inGameLoopAudioSource.clip.name);
		Assert.True(sound.inGameLoopAudioSource.isPlaying);
		sound.StopInGameLoop();
		Assert.False(sound.inGameLoopAudioSource.isPlaying);

		// Emptying the output here lets the checks below see only what the muted and unmuted
		// button sounds print.
		game.Do();
		sound.PlayMuteSound();
		sound.PlayButtonSound();
		Assert.Equal("", game.Do());
		sound.PlayUnMuteSound();
		sound.PlayButtonSound();
		Assert.Equal("sound: buttonClickSound", game.Do().Trim());
	}

	[Fact]
	public void ViewportRendersItsCameraBetweenItsAnchors()
	{
		// This test builds its own objects without using the Session's scene, so the screen size
		// and every object are set up by hand.
		Screen.width = 1000;
		Screen.height = 800;
		Camera source = new GameObject("Source").AddComponent<Camera>();
		source.transform.position = new Vector3(500, 400, 0);
		source.orthographicSize = 400;
		UIViewport viewport = new GameObject("Viewport").AddComponent<UIViewport>();
		viewport.sourceCamera = source;
		viewport.topLeft = new GameObject("TopLeft").transform;
		viewport.topLeft.position = new Vector3(100, 500, 0);
		viewport.bottomRight = new GameObject("BottomRight").transform;
		viewport.bottomRight.position = new Vector3(300, 200, 0);
		PlayerLoop.Run(0.02f);

		Camera camera = viewport.GetComponent<Camera>();
		// The source camera maps one unit to one pixel centred on the screen, so the anchors land
		// at screen points (100, 500) and (300, 200). That gives x 100/1000, y 200/800, width
		// 200/1000 and height 300/800.
		Assert.Equal(new Rect(0.1f, 0.25f, 0.2f, 0.375f), camera.rect);
		Assert.Equal(0.375f, camera.orthographicSize);
		Assert.True(camera.enabled);
		// Deactivating an anchor disables the viewport's camera on the next step.
		viewport.topLeft.gameObject.SetActive(false);
		PlayerLoop.Run(0.02f);
		Assert.False(camera.enabled);

		// These objects sit outside any Session, so they are destroyed here and one more step
		// empties the destroy queue.
		foreach (Component part in new Component[] { source, viewport, viewport.topLeft, viewport.bottomRight })
			Object.Destroy(part.gameObject);
		PlayerLoop.Run(0.02f);
	}
}
