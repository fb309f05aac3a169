using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The stand-in engine keeps static state: each test starts from a cleared scene, its log captured.
/// </summary>
public abstract class SceneTest
{
	protected const float FrameTime = 1f / 60f;
	protected readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Engine.Reset();
		Console.SetOut(log);
	}

	protected static void Frames(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
		{
			Engine.Frame(FrameTime);
		}
	}

	protected static List<GameObject> Items(ObjectSpawner spawner)
	{
		var items = new List<GameObject>();
		spawner.ForEach(items.Add);
		return items;
	}

	protected static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", was " + actual);
	}
}
