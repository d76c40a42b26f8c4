/*
 * Builds a small scene and then plays scripted input through it frame by frame, printing the state
 * of the scripts after each step. Build wires a GameScript to five waypoints, two explosion
 * objects, a bee, score text and two cameras. It also adds a home screen with three textures, a
 * mole and a spinner. Main then clicks beside and on the play button, waits, holds space, flies
 * three laps, crashes twice and prints the levels loaded. The static fields hold the built objects
 * so that Say and the tests read the same scene. Build must come first, since NewScene clears
 * everything earlier.
 */
using System;
using UnityEngine;

// The host's part: builds the scene, plays the input and prints what the scripts do.
public static class Program {
	public static GameScript game;
	public static Bthome home;
	public static Transform cam, mole, spinner;

	public static void Build() {
		Engine.NewScene();
		// One thirty-second of a second is a power of two, so Time.time stays an exact multiple of
		// it and Run(0.5f) is exactly 16 frames.
		Time.deltaTime = 1 / 32f;
		game = Add<GameScript>("Container");
		// The corners (0,0), (20,0), (20,10), (0,10) and back to (0,0) close a 20 by 10 rectangle
		// at z 5, with the last waypoint on the first.
		float[] xs = { 0, 20, 20, 0, 0 }, ys = { 0, 0, 10, 10, 0 };
		game.path = new Transform[5];
		for (int i = 0; i < 5; i++) {
			game.path[i] = Add<Gizmo>("Waypoint").transform;
			game.path[i].position = new Vector3(xs[i], ys[i], 5);
		}
		game.travelSpeedDivider = 10;
		game.explosion = new GameObject("Explosion");
		game.explosion2 = new GameObject("Smoke");
		game.Bee = new GameObject("Bee").transform;
		game.ScoreTxt = Add<GUIText>("Score");
		game.camIntro = Add<Camera>("IntroCamera");
		game.camJeu = Add<Camera>("GameCamera");
		cam = game.camJeu.transform;
		cam.gameObject.AddComponent<SmoothFollow2D>().target = game.transform;
		home = Add<Bthome>("Play");
		home.BtPlay = home.gameObject.AddComponent<GUITexture>();
		// The texture keeps x and y at 0, so HitTest covers pixels 0 to 99 on both axes: Click(50,
		// 50) hits it and Click(150, 50) misses.
		home.BtPlay.width = home.BtPlay.height = 100;
		home.Logo = Add<GUITexture>("Logo");
		home.Instructions = Add<GUITexture>("Instructions");
		mole = Add<Mole>("Mole").transform;
		mole.position = Vector3.up * 2;
		spinner = Add<AutoRot>("Spinner").transform;
	}

	/// <summary>
	/// The GameObject constructor registers the object in GameObject.all and gives it a Transform
	/// before T is attached.
	/// </summary>
	public static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	public static void Run(float seconds) {
		// The loop stops at the first frame at or past the end, so 2.9 s rounds up to 93 frames,
		// or 2.90625 s.
		for (float end = Time.time + seconds; Time.time < end; ) Engine.Frame();
	}

	public static void Click(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseButtonDown = true;
		// Engine.Frame clears mouseButtonDown at its end, so the press lasts this one frame.
		Engine.Frame();
	}

	// Flies until the path wraps round.
	public static void Lap() {
		// Starting from -1 lets any non-negative value pass the first check; the loop stops after
		// the first frame in which game.value does not rise.
		for (float v = -1; game.value > v; ) { v = game.value; Engine.Frame(); }
	}

	static void Say(string what) {
		Console.WriteLine($"t={Time.time:F2} {what} | Alive {game.Alive}, cameras intro/game {game.camIntro.active}/{game.camJeu.active} | {game.ScoreTxt.text}"
			+ $" at {game.transform.position} facing {game.transform.eulerAngles} | mole y {mole.position.y:F2}, spinner {spinner.eulerAngles.y}, camera {cam.position}");
	}

	public static void Main() {
		Build();
		Engine.DrawGizmos();
		foreach (var s in Gizmos.wireSpheres) Console.WriteLine($"wire sphere at {s.center}, radius {s.radius}");
		// Sixteen frames give every behaviour its Start before any input arrives.
		Run(0.5f);
		Click(150, 50);
		Say("click beside play, its alpha " + home.BtPlay.color.a);
		Click(50, 50);
		Say($"click on play, alpha of button {home.BtPlay.color.a} logo {home.Logo.color.a} instructions {home.Instructions.color.a}");
		// Waits of 2.9 s, then 0.1 s, then another 0.1 s put the prints just before and after the
		// three-second mark after the click.
		foreach (float wait in new[] { 2.9f, 0.1f, 0.1f }) {
			Run(wait);
			Say($"{wait} s on, logo active {home.Logo.active}, button active {home.BtPlay.active}");
		}
		// The key counts as held on every frame until it is set back to null.
		Input.key = "space";
		Run(1);
		Say("space held for 1 s");
		Input.key = null;
		for (int lap = 0; lap <= 3; lap++) {
			if (lap > 0) Lap();
			Say($"{lap} laps, travelSpeedDivider {game.travelSpeedDivider}");
		}
		Collider wall = Add<Collider>("Wall");
		for (int crash = 1; crash <= 2; crash++) {
			// OnTriggerEnter is called directly with the wall, because no physics in this engine
			// calls it.
			game.OnTriggerEnter(wall);
			// Find returns the first object with the name, so after the second crash it still
			// shows the first crash's clones.
			Say($"crash {crash}, Bee active {game.Bee.active}, {GameObject.all.Count} objects, explosions at {GameObject.Find("Explosion(Clone)").transform.position} {GameObject.Find("Smoke(Clone)").transform.position}");
			Run(crash == 1 ? 1 : 3.9f);
		}
		// Run sits in the loop's step, so the two prints are 1.5 s apart.
		for (int i = 0; i < 2; i++, Run(1.5f)) Say("levels loaded: " + string.Join(" ", Application.levelsLoaded));
	}
}
