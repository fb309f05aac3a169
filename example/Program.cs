/*
 * Drives the demo as the host. It builds the scene, holds the pointer for 180 frames and reports
 * the player and the item count each second. It then delivers a coin touch and a shape hit by hand
 * and walks the about and exit popups, until Yes stops the frame loop. Collisions are never
 * detected by the engine, so Touch sends them directly.
 */
using System;
using UnityEngine;
using Framework;
using IapExtension;

/// <summary>
/// The host's part: loads the main scene, runs frames of 1/60 s and prints what the game shows.
/// </summary>
public static class Program
{
	private const float FrameTime = 1f / 60f;

	public static void Main()
	{
		MainSceneBuilder.Build();
		GameManager manager = GameManager.Instance;
		ObjectSpawner spawner = manager.spawners[0];

		Vector3 pointer = new Vector3(2f, 1f, 0f);
		Console.WriteLine("Pointer held at " + pointer);
		Engine.Pointer(true, pointer);
		// 180 frames of 1/60 s make 3 s; output comes at frames 60, 120 and 180, near t = 1.0, 2.0
		// and 3.0.
		for (int frame = 1; frame <= 180; frame++)
		{
			Engine.Frame(FrameTime);
			if (frame % 60 == 0)
			{
				Console.WriteLine("t={0:F1}s player at {1}, items alive: {2}", Time.time, manager.player.transform.position, Count(spawner));
			}
		}
		Engine.Pointer(false, pointer);

		Console.WriteLine("The player touches a coin");
		Touch(manager.player, Alive<Consumable>(spawner, 1));
		Console.WriteLine("The player touches a shape");
		Touch(manager.player, Alive<Unconsumable>(spawner, 0));
		Console.WriteLine("Explosion shown: " + manager.player.explosion.activeSelf + ", spawning: " + spawner.IsSpawnEnabled);
		Console.WriteLine("Best time: " + Object.FindObjectOfType<BestTimeLabel>().GetComponent<UILabel>().text);

		Object.FindObjectOfType<AboutButton>().OnAboutClick();
		MessagePopup about = Object.FindObjectOfType<MessagePopup>();
		Console.WriteLine("About popup: " + about.messageLabel.text);
		about.OnCloseButtonClicked();
		Console.WriteLine("About popup shown: " + about.gameObject.activeSelf);

		ExitButton exitButton = Object.FindObjectOfType<ExitButton>();
		exitButton.OnExitClick();
		ExitPopup exit = Object.FindObjectOfType<ExitPopup>();
		Console.WriteLine("Exit popup shown: " + exit.gameObject.activeSelf + "; No");
		exit.OnNoButtonClick();
		// Engine.Frame returns false only once Application.Quit was called, so this shows whether
		// No left the game running.
		Console.WriteLine("Exit popup shown: " + exit.gameObject.activeSelf + ", frame loop runs: " + Engine.Frame(FrameTime));
		exitButton.OnExitClick();
		Console.WriteLine("Exit popup shown: " + exit.gameObject.activeSelf + "; Yes");
		exit.OnYesButtonClick();
		// Runs empty frames until the quit flag set through Application.Quit makes Frame return
		// false.
		while (Engine.Frame(FrameTime))
		{
		}
		Console.WriteLine("Frame loop stopped");
	}

	/// <summary>
	/// A spawned item of type T, spawning prefab prefabIndex when none is alive.
	/// </summary>
	private static GameObject Alive<T>(ObjectSpawner spawner, int prefabIndex) where T : RectShape
	{
		GameObject found = null;
		// found ends as the last T that ForEach visits.
		spawner.ForEach<T>(item => found = item.gameObject);
		if (found == null)
		{
			spawner.Spawn(prefabIndex);
			// A frame runs so the new item gets Start before it is searched for; found can still
			// be null if the spawn gave no T.
			Engine.Frame(FrameTime);
			spawner.ForEach<T>(item => found = item.gameObject);
		}
		return found;
	}

	private static void Touch(Player player, GameObject item)
	{
		// Sends OnCollisionEnter2D to every component on the player, with the item as the other
		// object and no contacts. The frame that follows carries out any queued Destroy before
		// counting.
		player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = item });
		Engine.Frame(FrameTime);
		Console.WriteLine("Items alive: " + Count(GameManager.Instance.spawners[0]));
	}

	private static int Count(ObjectSpawner spawner)
	{
		int alive = 0;
		spawner.ForEach(item => alive++);
		return alive;
	}
}
