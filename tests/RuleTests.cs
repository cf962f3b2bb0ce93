/*
 * Checks the guards and fallbacks the jobs rely on, each through its own Session. The cases are
 * tools pressed out of turn, early releases, a stray injection, a second GameManager, a wait with
 * no number, rating with no star and when the selection interstitial shows.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void ToolNotYetOnOfferCannotBePickedUp()
	{
		using var game = new Session();
		game.OpenTreatment(0, 1, 1);
		// A tool not yet on offer stays at its shelf position when pressed and dragged, the host
		// reports nothing to touch there, and the progress frame stays hidden.
		Assert.Contains("nothing to touch at Spray1", game.Do("press Spray1", "drag WaterDrops", "wait 1"));
		Assert.Equal(new Vector3(-300, 800, 0), game.Find("Spray1").transform.position);
		Assert.False(game.Find("ProgressFrame").activeSelf);

		game.Use("CottonSwab", "CottonSwabArea");
		// A finished tool is no longer on offer, so pressing it again also finds nothing.
		Assert.Contains("nothing to touch at CottonSwab", game.Do("press CottonSwab"));
	}

	[Fact]
	public void ReleasingBeforeTheAreaIsDoneSendsTheToolBackAndKeepsTheProgress()
	{
		using var game = new Session();
		game.OpenTreatment(2, 0, 1);
		game.Do("press CottonSwab", "drag CottonSwabArea", "wait 1", "release", "wait 1");
		Assert.Equal(game.Find("CottonSwabSlot").transform.position, game.Find("CottonSwab").transform.position);
		Assert.True(game.Find("CottonSwabHint").activeSelf);
		UIProgressBar bar = game.Get<UIProgressBar>("ProgressBar");
		float progress = bar.value;
		// One second of rubbing fills roughly a quarter of the bar, and pressing the tool again
		// keeps that value instead of resetting it.
		Assert.InRange(progress, 0.2f, 0.3f);
		game.Do("press CottonSwab");
		Assert.Equal(progress, bar.value);
		Assert.Equal(new[] { "CottonSwab" }, game.Offered());
	}

	[Fact]
	public void InjectionReleasedAwayFromThePointGoesBackAndClosesThePoints()
	{
		using var game = new Session();
		game.OpenTreatment(0, 0, 2);
		game.Use("CottonSwab", "CottonSwabArea");
		game.Do("press Injection");
		Assert.True(game.Get<BoxCollider>("InjectionPoint").enabled);
		// Released away from the point, the injection returns full to its slot and both injection
		// points' boxes are disabled again.
		game.Do("drag WaterDrops", "release", "wait 1");
		Assert.False(game.Get<BoxCollider>("InjectionPoint").enabled);
		Assert.False(game.Get<BoxCollider>("InjectionPoint1").enabled);
		Assert.Equal(game.Find("InjectionSlot").transform.position, game.Find("Injection").transform.position);
		Assert.Equal(1f, game.Get<UITexture>("InjectionFluid").fillAmount);
		Assert.Equal(new[] { "Injection" }, game.Offered());
	}

	[Fact]
	public void SecondGameManagerDestroysItselfAndTheLastOneGoneMeansQuitting()
	{
		using var game = new Session();
		GameManager first = GameManager.Instance;
		GameObject second = new GameObject("GameManager") { tag = "GameManager" };
		second.AddComponent<GameManager>();
		// One step lets the second GameManager start and destroy itself; destroying the first then
		// leaves Instance null.
		game.Do("wait 0.02");
		Assert.False(second);
		Assert.Same(first, GameManager.Instance);

		Object.Destroy(first.gameObject);
		game.Do("wait 0.02");
		Assert.Null(GameManager.Instance);
	}

	[Fact]
	public void WaitWithNoReadableNumberAnswersWithTheCommandsAndTheGameGoesOn()
	{
		using var game = new Session();
		game.Do("click Play");
		Assert.Contains("commands:", game.Do("wait"));
		Assert.Contains("commands:", game.Do("wait x"));
		Assert.Equal("SelectionScene", game.Panel);
	}

	[Fact]
	public void RatingWithNoStarTappedGoesToMail()
	{
		using var game = new Session();
		Assert.Contains("url: mailto:", game.Do("click FeedBack", "click Rate"));
	}

	[Fact]
	public void SelectionShowsTheInterstitialOnlyOnceASessionHasBeenPlayed()
	{
		using var game = new Session();
		// The selection interstitial shows only after a round has been played through to the final
		// screen and back home.
		Assert.DoesNotContain("ad: interstitial", game.Do("click Play", "wait 3.1"));
		game.Do("click 0", "wait 1.5");
		game.host.TopPanel.SendMessage("NextButtonClicked");
		Assert.Contains("ad: interstitial MAINMENU", game.Do("click Home", "click Play", "wait 3.1"));
	}
}
