// Plays Unity's part: builds the scene, steps frames with a click in each, sends each arrow to the
// ring named by the next argument, and loads the levels.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Each fired arrow goes to the ring whose points come next here. After the arguments run out,
// every arrow gets "0", which names no ring, so Hit does nothing with it.
var hits = new Queue<string>(args);
var bow = Game.Build();
// The loop's only exit is the break on a level load that comes after the arguments are used up.
for (var frame = 1; ; frame++)
{
	var arrow = Game.Frame();
	if (arrow != null)
	{
		Console.WriteLine($"arrow fired, velocity {arrow.rigidbody.velocity}");
		Game.Hit(arrow, hits.Count > 0 ? hits.Dequeue() : "0");
	}
	var hud = GameObject.Find("/_ArrowManager").guiText;
	// Once the counter's pixel offset is moved to x 9999, it is reported as off screen. The tests
	// expect this at round end.
	var counter = hud.pixelOffset.x == 9999 ? "off screen" : hud.text;
	var camera = bow.camera1.camera.enabled ? "bow" : "follow";
	Console.WriteLine($"{frame}: arrows {counter} | {bow.scoreManager.guiText.text} | {bow.scoreManager.messageText.text} | {camera} camera | player x {GameObject.Find("/Player").transform.position.x}");
	if (Application.isLoadingLevel)
	{
		Console.WriteLine($"level {Application.loadedLevel} loaded");
		if (hits.Count == 0)
		{
			break;
		}
		bow = Game.Build();
	}
}

public static class Game
{
	// Builds the scene (the same for both levels) and starts its scripts.
	public static Bow Build()
	{
		// Every new GameObject joins this static list, so a rebuilt level would otherwise keep the
		// old objects, and Find would return those first.
		GameObject.scene.Clear();
		Application.levelCount = 2;
		Application.isLoadingLevel = false;
		new GameObject("Player");
		new GameObject("_ArrowManager").AddComponent<GUIText>();
		var score = new GameObject("Score");
		score.AddComponent<GUIText>();
		var scoreManager = score.AddComponent<ScoreManager>();
		scoreManager.messageText = new GameObject("Message").AddComponent<GUIText>();
		var arrow = new GameObject("Arrow") { tag = "Arrow" };
		// Kept out of the scene as a template, the arrow gets no Start or Update messages; only
		// its copies do.
		GameObject.scene.Remove(arrow);
		arrow.AddComponent<Arrow>();
		arrow.AddComponent<Collider>();
		var bow = new GameObject("Bow").AddComponent<Bow>();
		bow.projectile = arrow.AddComponent<Rigidbody>();
		bow.scoreManager = scoreManager;
		bow.camera1 = new GameObject("BowCamera").AddComponent<Camera>().gameObject;
		bow.camera2 = new GameObject("FollowCamera").AddComponent<Camera>().gameObject;
		bow.posMin = -5;
		bow.posMax = 5;
		Ring("1").AddComponent<TargetOneScore>().scoreManager = scoreManager;
		Ring("2").AddComponent<TargetTwoScore>().scoreManager = scoreManager;
		Ring("3").AddComponent<TargetThreeScore>().scoreManager = scoreManager;
		Ring("5").AddComponent<TargetFiveScore>().scoreManager = scoreManager;
		Ring("10").AddComponent<TargetTenScore>().scoreManager = scoreManager;
		Send("Start");
		return bow;
	}

	static GameObject Ring(string points)
	{
		var ring = new GameObject("Target" + points);
		ring.AddComponent<Collider>();
		return ring;
	}

	static void Send(string message)
	{
		// Update can add objects, such as a fired arrow, so the loop runs over a snapshot; objects
		// added during the loop miss this message.
		foreach (var gameObject in GameObject.scene.ToArray())
		{
			gameObject.SendMessage(message);
		}
	}

	// One frame with a click; returns the arrow fired, started.
	public static Arrow Frame()
	{
		Time.deltaTime = 0.5f;
		Input.mouseButtonUp = true;
		// Objects made during Update land after this count, so Skip reaches the first of them.
		// After Build the scene holds 12 objects, so a fired arrow sits at index 12.
		var count = GameObject.scene.Count;
		Send("Update");
		var arrow = GameObject.scene.Skip(count).FirstOrDefault()?.GetComponent<Arrow>();
		// The copy was made after Build sent Start, so it is started here.
		arrow?.Start();
		return arrow;
	}

	public static void Hit(Arrow arrow, string points)
	{
		var ring = GameObject.Find("/Target" + points);
		if (ring != null)
		{
			// The ring is told first, so it sees the arrow before the arrow reacts to the hit.
			ring.SendMessage("OnTriggerEnter", arrow.gameObject.GetComponent<Collider>());
			arrow.OnTriggerEnter(ring.GetComponent<Collider>());
		}
	}
}
