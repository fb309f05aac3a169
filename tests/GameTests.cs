/*
 * Builds the full main scene from MainSceneBuilder for each test and plays it through GameManager.
 * The tests cover how a round starts, pointer control, hits by a shape or a coin, keeping the best
 * time, and the about and exit popups. Events are observed through the engine frames, the captured
 * log, and the labels and popups found in the scene.
 */
using UnityEngine;
using Framework;
using IapExtension;
using Xunit;

/// <summary>
/// The game's jobs in the main scene as the example builds it.
/// </summary>
public class GameTests : SceneTest
{
	private readonly GameManager manager;
	private readonly ObjectSpawner spawner;

	/// <summary>
	/// SceneTest has already reset the engine, so each test starts from a freshly built scene; the
	/// manager and its first spawner are cached for the tests.
	/// </summary>
	public GameTests()
	{
		MainSceneBuilder.Build();
		manager = GameManager.Instance;
		spawner = manager.spawners[0];
	}

	[Fact]
	public void MainSceneStartBeginsTheRound()
	{
		((ParkourSP)spawner.spawnSP).chanceObstacle = 1f;
		// One frame lets the scene start so that the shapes exist.
		Engine.Frame(FrameTime);
		RectShape shape = manager.shapes[0];
		Vector3 playerStart = manager.player.transform.position;
		Vector3 shapeStart = shape.transform.position;
		// Player and shape are moved away so that the effect of Start's reset can be seen.
		manager.player.transform.position = new Vector3(5f, 5f, 0f);
		shape.transform.position = new Vector3(-5f, 0f, 0f);

		Object.FindObjectOfType<MainScene>().gameObject.SendMessage("Start");

		AssertNear(playerStart, manager.player.transform.position);
		AssertNear(shapeStart, shape.transform.position);
		Frames(2f);
		// After Start, the shape moves at its own speed and at least one spawned item is moving.
		Assert.Equal(shape.speed, shape.GetComponent<Rigidbody2D>().velocity.magnitude, 3);
		Assert.Contains(Items(spawner), item => item.GetComponent<Rigidbody2D>().velocity.magnitude > 0f);
	}

	[Fact]
	public void HeldPointerPullsThePlayer()
	{
		Engine.Frame(FrameTime);
		Rigidbody2D body = manager.player.GetComponent<Rigidbody2D>();

		Engine.Pointer(true, new Vector3(3f, 0f, 0f));
		Engine.Frame(FrameTime);
		// With the pointer held at x = 3, the velocity comes out as speed × 3 × FrameTime along x.
		AssertNear(new Vector2(manager.player.speed * 3f * FrameTime, 0f), body.velocity);

		Vector2 velocity = body.velocity;
		Engine.Pointer(false, new Vector3(3f, 0f, 0f));
		Engine.Frame(FrameTime);
		// Releasing the pointer leaves the velocity as it was.
		AssertNear(velocity, body.velocity);
	}

	[Fact]
	public void HitByAShapeEndsTheRoundAndKeepsTheBestTime()
	{
		((ParkourSP)spawner.spawnSP).chanceObstacle = 1f;
		Engine.Frame(FrameTime);
		int raised = 0;
		manager.BestTimeChangeEvent += time => raised++;
		// The round lasts 2.5 s, so the best time shows as "2.5" followed by the suffix, and is
		// stored as about 2500 (2490..2510).
		Frames(2.5f);

		// An item tagged "unconsumable" ends the round: the explosion shows, spawning stops, every
		// shape halts and the gameover sound plays.
		Hit("unconsumable");

		Assert.True(manager.player.explosion.activeSelf);
		Assert.False(spawner.IsSpawnEnabled);
		AssertNear(Vector3.zero, manager.shapes[0].GetComponent<Rigidbody2D>().velocity);
		Assert.NotEmpty(Items(spawner));
		spawner.ForEach<RectShape>(shape => AssertNear(Vector3.zero, shape.GetComponent<Rigidbody2D>().velocity));
		Assert.Equal("2.5秒", Object.FindObjectOfType<BestTimeLabel>().GetComponent<UILabel>().text);
		Assert.InRange(manager.GetBestTime(), 2490, 2510);
		Assert.Equal(1, raised);
		Assert.Contains("AudioSource: gameover", log.ToString());

		Engine.Pointer(true, new Vector3(3f, 0f, 0f));
		Engine.Frame(FrameTime);
		// After game over, a held pointer no longer moves the player.
		AssertNear(Vector3.zero, manager.player.GetComponent<Rigidbody2D>().velocity);

		// A restarted 1 s round does not beat 2.5 s, so the best time and the event count stay the
		// same.
		Object.FindObjectOfType<MainScene>().gameObject.SendMessage("Start");
		Frames(1f);
		Hit("unconsumable");
		Assert.InRange(manager.GetBestTime(), 2490, 2510);
		Assert.Equal(1, raised);
	}

	[Fact]
	public void ACoinIsTakenAndTheRoundGoesOn()
	{
		Engine.Frame(FrameTime);
		// Index 1 spawns the "consumable" coin, and a frame lets it appear in the list.
		spawner.Spawn(1);
		Engine.Frame(FrameTime);
		GameObject coin = Items(spawner).Find(item => item.tag == "consumable");

		// Taking the coin removes it and plays gainscore, while spawning goes on and no explosion
		// shows.
		Hit(coin);

		Assert.DoesNotContain(coin, Items(spawner));
		Assert.Contains("AudioSource: gainscore", log.ToString());
		Assert.True(spawner.IsSpawnEnabled);
		Assert.False(manager.player.explosion.activeSelf);
		Engine.Frame(FrameTime);
		Assert.True(coin == null);
	}

	[Fact]
	public void AboutShowsItsTextUntilHidden()
	{
		AboutButton about = Object.FindObjectOfType<AboutButton>();
		about.OnAboutClick();
		MessagePopup popup = Object.FindObjectOfType<MessagePopup>();
		Assert.Equal(MainSceneBuilder.AboutText, popup.messageLabel.text);

		popup.OnCloseButtonClicked();
		Assert.False(popup.gameObject.activeSelf);

		about.OnAboutClick();
		Assert.True(popup.gameObject.activeSelf);
		Object.FindObjectOfType<AutoHideButton>().OnButtonClick();
		Assert.False(popup.gameObject.activeSelf);
	}

	[Fact]
	public void ExitAsksAndYesQuits()
	{
		ExitButton exitButton = Object.FindObjectOfType<ExitButton>();
		exitButton.OnExitClick();
		ExitPopup popup = Object.FindObjectOfType<ExitPopup>();
		Assert.NotNull(popup);

		popup.OnNoButtonClick();
		Assert.False(popup.gameObject.activeSelf);
		// Engine.Frame returns true while the game runs; after Yes it returns false.
		Assert.True(Engine.Frame(FrameTime));

		exitButton.OnExitClick();
		Assert.True(popup.gameObject.activeSelf);
		popup.OnYesButtonClick();
		Assert.False(Engine.Frame(FrameTime));
	}

	private void Hit(string tag)
	{
		Hit(new GameObject("Item") { tag = tag });
	}

	/// <summary>
	/// The faked collision carries only the other object, which is all the player's handler is
	/// given here.
	/// </summary>
	private void Hit(GameObject item)
	{
		manager.player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = item });
	}
}
