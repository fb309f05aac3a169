/*
 * Exercises the spawning and motion components one at a time in a scene that holds only what each
 * test builds. Each test wires its components by hand and runs a frame so their setup happens. It
 * then drives them through public methods or through SendMessage calls that mimic collision and
 * trigger callbacks. Finally it checks positions, velocities and the spawner's item list, which
 * Items reads back through ForEach.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Spawning, destroying, moving and bouncing shapes.
/// </summary>
public class ComponentTests : SceneTest
{
	[Fact]
	public void SpawnerSpawnsWhatParkourGivesInsideItsBounds()
	{
		// Chance 1 fills the spawner up to its cap of 3 within 2 seconds, while chance 0 is
		// expected to spawn nothing. The box is 4 wide and centred at x = 10, so every x falls in
		// 8..12. Only X is randomized, so y stays at the spawner's 5.
		ObjectSpawner spawner = Spawner(1f, Engine.Prefab("A"), Engine.Prefab("B"));
		ObjectSpawner idle = Spawner(0f, Engine.Prefab("C"));
		spawner.max_spawn_num = 3;

		Frames(2f);

		List<GameObject> items = Items(spawner);
		Assert.Equal(3, items.Count);
		Assert.All(items, item => Assert.InRange(item.transform.position.x, 8f, 12f));
		Assert.All(items, item => Assert.Equal(5f, item.transform.position.y));
		Assert.Empty(Items(idle));

		// Spawning is switched off first, so that later checks see only what Spawn(1) adds.
		spawner.EnableSpawn(false);
		spawner.RemoveAll();
		Assert.Empty(Items(spawner));
		// RemoveAll empties the list at once, but the objects only compare equal to null after the
		// next frame.
		Engine.Frame(FrameTime);
		Assert.All(items, item => Assert.True(item == null));

		// Index 1 picks prefab "B", and the clone keeps that name.
		spawner.Spawn(1);
		SpawnItem spawned = Items(spawner)[0].GetComponent<SpawnItem>();
		Assert.Equal("B", spawned.gameObject.name);
		int handled = 0;
		spawned.onDestroySelfEvent += item => handled++;
		spawned.DestroySelf();
		// A second DestroySelf must not raise onDestroySelfEvent again.
		spawned.DestroySelf();
		Assert.Equal(1, handled);
		Assert.Empty(Items(spawner));
	}

	[Fact]
	public void DestroyerRemovesListedTagsOnly()
	{
		// The listed prefab carries both a Collider2D and a 3D BoxCollider, so its copies can
		// drive both the 2D and the 3D trigger paths.
		GameObject listed = Engine.Prefab("Listed");
		listed.tag = "unconsumable";
		listed.AddComponent<Collider2D>();
		listed.AddComponent<BoxCollider>();
		GameObject other = Engine.Prefab("Other");
		other.tag = "consumable";
		other.AddComponent<Collider2D>();
		// Chance 0 keeps automatic spawning out, so items[0] and items[1] are copies of listed and
		// items[2] is a copy of other.
		ObjectSpawner spawner = Spawner(0f, listed, other);
		ObjectDestroyer destroyer = new GameObject("Destroyer").AddComponent<ObjectDestroyer>();
		destroyer.destroyWhenOver = new List<string> { "unconsumable" };
		Engine.Frame(FrameTime);
		spawner.Spawn(0);
		spawner.Spawn(0);
		spawner.Spawn(1);
		List<GameObject> items = Items(spawner);

		destroyer.gameObject.SendMessage("OnTriggerEnter2D", items[0].GetComponent<Collider2D>());
		destroyer.gameObject.SendMessage("OnTriggerEnter", items[1].GetComponent<Collider>());
		destroyer.gameObject.SendMessage("OnTriggerEnter2D", items[2].GetComponent<Collider2D>());

		// Both listed copies go, through either trigger, and only the "consumable" item is left.
		Assert.Equal(new[] { items[2] }, Items(spawner));
	}

	[Fact]
	public void RectShapeKeepsItsSpeedAndTurnsOnBounces()
	{
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(0f, 10f, 0f);
		RectShape shape = new GameObject("RectShape").AddComponent<RectShape>();
		shape.speed = 2f;
		shape.target = target;
		Rigidbody2D body = shape.GetComponent<Rigidbody2D>();
		Engine.Frame(FrameTime);

		// Speed is checked at 0.6 s and again at 1.6 s, and it stays at 2 both times.
		shape.GiveAPush();
		Frames(0.6f);
		Assert.Equal(2f, body.velocity.magnitude, 3);
		Frames(1f);
		Assert.Equal(2f, body.velocity.magnitude, 3);
		Assert.True(shape.transform.position.magnitude > 1f);

		// StopMoving brings velocity to zero within a few frames, and ResetPosition returns the
		// shape to the origin.
		shape.StopMoving();
		Frames(0.1f);
		AssertNear(Vector3.zero, body.velocity);
		shape.ResetPosition();
		AssertNear(Vector3.zero, shape.transform.position);

		// A plain reflection of (2, 0) off a normal of (-1, 0) would give (-2, 0). Chase bends the
		// result to (-1.7, 0.3), toward the target at y = 10, and Avoid bends it to (-1.7, -0.3),
		// away from it.
		shape.homingStyle = RectShape.HomingStyle.Chase;
		AssertNear(new Vector2(-1.7f, 0.3f), Bounce(shape));
		shape.homingStyle = RectShape.HomingStyle.Avoid;
		AssertNear(new Vector2(-1.7f, -0.3f), Bounce(shape));
	}

	[Fact]
	public void ReflectiveCollisionBouncesKeepingTheOtherAxes()
	{
		GameObject ball = new GameObject("Ball");
		Rigidbody body = ball.AddComponent<Rigidbody>();
		body.velocity = new Vector3(1f, 0f, 1f);
		ReflectiveCollision reflective = ball.AddComponent<ReflectiveCollision>();
		reflective.physicsType = ReflectiveCollision.PhysicsType.Physics3D;
		Vector3 reflected = Vector3.zero;
		reflective.OnReflectEvent += velocity => reflected = velocity;
		Engine.Frame(FrameTime);

		// With the normal (-1, 0, 0), (1, 0, 1) reflects to (-1, 0, 1): only x flips, and z is
		// kept.
		ball.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { normal = new Vector3(-1f, 0f, 0f) } } });

		AssertNear(new Vector3(-1f, 0f, 1f), body.velocity);
		AssertNear(body.velocity, reflected);

		GameObject disc = new GameObject("Disc");
		Rigidbody2D body2D = disc.AddComponent<Rigidbody2D>();
		body2D.velocity = new Vector2(1f, 1f);
		// physicsType is left at its default here, and the 2D message is still handled.
		disc.AddComponent<ReflectiveCollision>();
		Engine.Frame(FrameTime);

		// With the normal (0, -1), (1, 1) reflects to (1, -1).
		disc.SendMessage("OnCollisionEnter2D", new Collision2D { contacts = new[] { new ContactPoint2D { normal = new Vector2(0f, -1f) } } });

		AssertNear(new Vector2(1f, -1f), body2D.velocity);
	}

	[Fact]
	public void RotationFreeKeepsItsFacing()
	{
		RotationFree free = new GameObject("RotationFree").AddComponent<RotationFree>();
		// Forward stays along z and up points along +x, which is a quarter turn about z.
		Quaternion turned = Quaternion.LookRotation(Vector3.forward, new Vector3(1f, 0f, 0f));

		free.transform.rotation = turned;
		// Without a direction set, the component sets the rotation back to identity within a
		// frame.
		Engine.Frame(FrameTime);
		Assert.Equal(Quaternion.identity, free.transform.rotation);

		// After SetDirection along +x, the turned rotation is held instead.
		free.SetDirection(new Vector3(1f, 0f, 0f));
		Engine.Frame(FrameTime);
		Assert.Equal(turned, free.transform.rotation);
	}

	/// <summary>
	/// Starts from a velocity of (2, 0), puts the shape back at the origin, sends a single head-on
	/// 2D contact, and returns the velocity that results.
	/// </summary>
	private static Vector2 Bounce(RectShape shape)
	{
		Rigidbody2D body = shape.GetComponent<Rigidbody2D>();
		body.velocity = new Vector2(2f, 0f);
		Engine.Frame(FrameTime);
		shape.ResetPosition();
		shape.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { contacts = new[] { new ContactPoint2D { normal = new Vector2(-1f, 0f) } } });
		return body.velocity;
	}

	/// <summary>
	/// Builds a spawner at (10, 5) with a 4 by 2 box. Its ParkourSP gets the given obstacle chance
	/// and one obstacle slot per prefab. Random X spawning is on and spawning is enabled.
	/// </summary>
	private static ObjectSpawner Spawner(float chanceObstacle, params GameObject[] prefabs)
	{
		ObjectSpawner spawner = new GameObject("ObjectSpawner").AddComponent<ObjectSpawner>();
		spawner.transform.position = new Vector3(10f, 5f, 0f);
		spawner.GetComponent<BoxCollider>().size = new Vector3(4f, 2f, 0f);
		ParkourSP sequence = spawner.gameObject.AddComponent<ParkourSP>();
		sequence.chanceObstacle = chanceObstacle;
		sequence.numObstacles = prefabs.Length;
		spawner.spawnSP = sequence;
		spawner.prefabs = prefabs;
		spawner.spawnSpace = 0.1f;
		spawner.spawnRandomX = true;
		spawner.EnableSpawn(true);
		return spawner;
	}
}
