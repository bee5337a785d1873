/*
 * Each test drives the scripts through the host's Game helpers: Build makes a fresh scene, Frame
 * plays a half-second clicking frame, and Hit delivers an arrow to a ring. Scene, input, time and
 * level live in static fields, and xUnit runs the tests of one class one after another. Build
 * resets the scene and the loading flag but not Application.loadedLevel. State is read back
 * through named scene objects, such as the arrow counter on _ArrowManager.
 */
using UnityEngine;
using Xunit;

// Each test plays the scene that the start builds, frame by frame as the start does.
public class GameTests
{
	static GUIText Counter()
	{
		return GameObject.Find("/_ArrowManager").guiText;
	}

	[Fact]
	public void RoundStartPlacesShooterAndShowsBowCameraAndArrows()
	{
		var bow = Game.Build();
		Assert.True(bow.camera1.camera.enabled);
		Assert.False(bow.camera2.camera.enabled);
		// Random.Range on ints excludes its maximum, so a range of 2 to 3 can only give 2.
		bow.posMin = 2;
		bow.posMax = 3;
		bow.Start();
		Assert.Equal(2, GameObject.Find("/Player").transform.position.x);
		Game.Frame();
		Assert.Equal("3", Counter().text);
	}

	[Fact]
	public void ClickFiresOnlyOutsideCooldownWithArrowsLeft()
	{
		var bow = Game.Build();
		Assert.Equal(new Vector3(0, 0, 300), Game.Frame().rigidbody.velocity);
		// Four half-second frames, two seconds in all, fire nothing; the sixth frame fires again.
		for (var i = 0; i < 4; i++)
		{
			Assert.Null(Game.Frame());
		}
		Assert.Equal("2", Counter().text);
		Assert.NotNull(Game.Frame());
		// The cooldown is cleared, so only the empty quiver can block this click.
		bow.countDownTimer = 0;
		bow.Arrows = 0;
		Assert.Null(Game.Frame());
	}

	[Fact]
	public void FollowCameraInLastSecondThenShooterMovesOnce()
	{
		var bow = Game.Build();
		var player = GameObject.Find("/Player").transform;
		Game.Frame();
		Game.Frame();
		Assert.True(bow.camera1.camera.enabled);
		Game.Frame();
		Assert.True(bow.camera2.camera.enabled);
		Assert.False(bow.camera1.camera.enabled);
		Game.Frame();
		player.position = new Vector3(99, 0, 0);
		Game.Frame();
		// Placing the player at 99 first shows that a new x was drawn; from -5 to 5, it falls
		// between -5 and 4.
		Assert.InRange(player.position.x, bow.posMin, bow.posMax - 1);
		Assert.True(bow.camera1.camera.enabled);
		Assert.False(bow.camera2.camera.enabled);
		player.position = new Vector3(99, 0, 0);
		bow.Arrows = 0;
		Game.Frame();
		Assert.Equal(99, player.position.x);
	}

	[Fact]
	public void ArrowTiltsAtStartAndSticksWhereItHits()
	{
		Game.Build();
		var arrow = Game.Frame();
		// A y of -0.1736 is -sin 10°, a ten-degree turn about x.
		Assert.Equal(-0.1736, arrow.transform.TransformDirection(new Vector3(0, 0, 1)).y, 4);
		Assert.NotNull(arrow.rigidbody);
		Game.Hit(arrow, "3");
		Assert.Null(arrow.rigidbody);
	}

	[Fact]
	public void EachRingScoresItsPointsOnlyForAnArrowOnItsFirstRing()
	{
		var bow = Game.Build();
		var arrow = Game.Frame();
		foreach (var points in new[] { 1, 2, 3, 5, 10 })
		{
			// Resetting the tag makes each ring see a fresh arrow; the second hit must add
			// nothing.
			arrow.tag = "Arrow";
			var before = bow.scoreManager.GetScore();
			Game.Hit(arrow, points.ToString());
			Game.Hit(arrow, points.ToString());
			Assert.Equal(before + points, bow.scoreManager.GetScore());
		}
	}

	[Fact]
	public void ScoreTextShowsTheRunningScore()
	{
		var bow = Game.Build();
		Game.Hit(Game.Frame(), "5");
		// The score text shows 5 only after a later frame, not at the hit.
		Game.Frame();
		Assert.Equal("5", bow.scoreManager.guiText.text);
	}

	[Theory]
	[InlineData(9, "need 10 pts to progress, try again!")]
	[InlineData(10, "awesome! tap to continue!")]
	[InlineData(19, "awesome! tap to continue!")]
	[InlineData(20, "true marksman! tap to continue!")]
	public void RoundEndShowsFinalScoreAndMessage(int score, string message)
	{
		var bow = Game.Build();
		bow.scoreManager.score = score;
		bow.Arrows = 1;
		for (var i = 0; i < 4; i++)
		{
			Game.Frame();
		}
		Assert.Null(bow.scoreManager.messageText.text);
		Game.Frame();
		Assert.Equal("score: " + score, bow.scoreManager.guiText.text);
		Assert.Equal(100, bow.scoreManager.guiText.fontSize);
		Assert.Equal(9999, Counter().pixelOffset.x);
		Assert.True(bow.camera2.camera.enabled);
		Assert.Equal(message, bow.scoreManager.messageText.text);
	}

	[Theory]
	[InlineData(0, 10, 1)]
	[InlineData(1, 10, 0)]
	[InlineData(1, 9, 1)]
	public void ClickAtRoundEndLoadsNextLevelWrapsOrRetries(int level, int score, int next)
	{
		// Set before Build, which keeps it. Level 1 with 10 points wraps to 0, since Build sets
		// two levels; 9 points retries the same level.
		Application.loadedLevel = level;
		var bow = Game.Build();
		bow.scoreManager.score = score;
		bow.Arrows = 0;
		Game.Frame();
		Assert.True(Application.isLoadingLevel);
		Assert.Equal(next, Application.loadedLevel);
	}
}
