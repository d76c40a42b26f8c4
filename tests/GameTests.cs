/*
 * Checks the game scripts against the engine by driving Input fields and Engine.Frame by hand and
 * reading Program's shared fields. xUnit makes a new instance for each test, so the constructor
 * rebuilds the whole scene and runs half a second before every test. Fly clicks play and waits 3.5
 * s, so the flyer is already moving when a test starts.
 */
using System;
using UnityEngine;
using Xunit;
using static Program;

// One class: the tests share the engine's state.
public class GameTests {
	public GameTests() { Build(); Run(0.5f); }

	void Fly() { Click(50, 50); Run(3.5f); }

	[Fact]
	public void PlayStartsThreeSecondsAfterAClickOnTheButton() {
		Click(150, 50);
		Run(4);
		// The click at (150, 50) falls outside the 100-pixel button, so nothing may change.
		Assert.True(home.BtPlay.color.a == 1 && game.camIntro.active && !game.camJeu.active && !game.Alive);
		Click(50, 50);
		Assert.Equal(0, home.BtPlay.color.a + home.Logo.color.a + home.Instructions.color.a);
		// With the click frame, 2.95 s is 95 frames, just under three seconds; the next 0.05 s
		// adds two frames and passes it.
		Run(2.95f);
		Assert.False(game.Alive);
		Run(0.05f);
		Assert.True(game.Alive && game.camJeu.active && !game.camIntro.active && home.Logo.active);
		Run(0.1f);
		Assert.False(home.Logo.active || home.BtPlay.active);
	}

	[Fact]
	public void OnAPhoneOnlyATouchBeginningOverPlayStarts() {
		Application.platform = RuntimePlatform.Android;
		// A mouse click on the button and a touch that only moves must not start play on Android.
		Click(0, 0);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved } };
		Run(4);
		Assert.False(game.Alive);
		Input.touches[0].phase = TouchPhase.Began;
		Engine.Frame();
		Input.touches = new Touch[0];
		Run(3);
		Assert.True(game.Alive);
	}

	[Fact]
	public void FlightScoresAndFacesAlongThePathUnlessSpaceOrOneTouchIsHeld() {
		Fly();
		Vector3 at = game.transform.position;
		Assert.Equal("Score :" + (int)(game.value * 1000), game.ScoreTxt.text);
		// PointOnPath splits the five waypoints into four segments, so x runs 0 to 20 as value
		// goes 0 to 0.25, which is value times 80.
		Assert.True(at.x == game.value * 80 && at.x > 3 && game.transform.eulerAngles.y == 90);
		Input.key = "space";
		Run(1);
		Input.key = null;
		// One default touch makes touchCount 1.
		Input.touches = new Touch[1];
		Run(1);
		Assert.Equal(at, game.transform.position);
		Input.touches = new Touch[0];
		Run(1);
		Assert.NotEqual(at, game.transform.position);
	}

	[Fact]
	public void EachLapShortensTheDividerByTwoDownToSix() {
		Fly();
		// The divider starts at 10 and goes 10, 8, 6, then stays at 6.
		foreach (float divider in new float[] { 8, 6, 6 }) {
			Lap();
			Assert.Equal(divider, game.travelSpeedDivider);
		}
	}

	[Fact]
	public void ACrashExplodesAtTheFlyerAndReloadsOnceFiveSecondsLater() {
		Fly();
		game.OnTriggerEnter(null);
		Assert.Equal(game.transform.position, GameObject.Find("Explosion(Clone)").transform.position);
		Assert.Equal(game.transform.position, GameObject.Find("Smoke(Clone)").transform.position);
		Assert.False(game.Bee.active);
		int objects = GameObject.all.Count;
		Run(1);
		// The second crash is one second after the first and must not add another reload.
		game.OnTriggerEnter(null);
		Run(3.9f);
		Assert.Empty(Application.levelsLoaded);
		// After 1 s and 3.9 s, the 4.9 s since the first crash is not yet enough; 2 s more passes
		// five.
		Run(2);
		Assert.Equal(new[] { 0 }, Application.levelsLoaded);
		// An unchanged object count means the second crash made no new explosions.
		Assert.Equal(objects, GameObject.all.Count);
	}

	[Fact]
	public void TheMoleRisesThreeAfterASecondAndComesBack() {
		// With the constructor's half second this is one second in, and the mole has not moved
		// yet.
		Run(0.5f);
		Assert.Equal(2, mole.position.y);
		Run(2);
		Assert.Equal(5, mole.position.y, 1);
		Run(2);
		Assert.Equal(2, mole.position.y, 1);
	}

	[Fact]
	public void TheSpinnerTurnsTwoDegreesASecondAboutY() {
		Run(1.5f);
		// The constructor's 0.5 s plus 1.5 s makes two seconds, hence 4 degrees.
		Assert.Equal(new Vector3(0, 4, 0), spinner.eulerAngles);
	}

	[Fact]
	public void TheGameCameraClosesInOnTheFlyerInXAndY() {
		Fly();
		cam.position = new Vector3(50, -20, -10);
		Run(2);
		Vector3 gap = cam.position - game.transform.position;
		// The flyer sits at z 5 and the camera keeps z -10, so the z gap is exactly -15.
		Assert.True(Math.Abs(gap.x) < 3 && Math.Abs(gap.y) < 3 && gap.z == -15);
	}

	[Fact]
	public void EachWaypointDrawsAWireSphereOfRadiusOne() {
		Engine.DrawGizmos();
		Assert.Equal(Array.ConvertAll(game.path, t => (t.position, 1f)), Gizmos.wireSpheres);
	}
}
