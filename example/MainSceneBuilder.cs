/*
 * Builds the game's object graph in code. It creates a camera, a GameManager wired to its audio
 * source and clips, the player with a hidden explosion, one chasing shape and an item spawner,
 * plus a destroyer and the best-time label. It also makes the two popup prefabs, registers them as
 * assets at the paths ShopChargeManager.Show loads from, and adds the about and exit buttons and
 * MainScene. Objects made with Engine.Prefab stay outside the scene and receive no Awake until
 * instantiated. Build has to run before any frame, because Program reads GameManager.Instance and
 * its first spawner straight after it.
 */
using System.Collections.Generic;
using UnityEngine;
using Framework;
using IapExtension;

/// <summary>
/// Builds the main scene in code, as the engine loads it from the scene file.
/// </summary>
public static class MainSceneBuilder
{
	public const string AboutAssetName = "AboutText";
	public const string AboutText = "Steer toward the pointer, dodge the shapes, pick up coins.";

	public static void Build()
	{
		new GameObject("Main Camera").AddComponent<Camera>();

		GameObject managerObject = new GameObject("GameManager");
		GameManager manager = managerObject.AddComponent<GameManager>();
		manager.audioSource = managerObject.AddComponent<AudioSource>();
		// GameManager.PlaySound looks clips up by name, so each sound it is asked to play needs a
		// clip here whose name matches exactly; an unmatched name plays nothing.
		manager.clips = new[] { new AudioClip(Constants.BGM), new AudioClip(Constants.GAIN_SCORE), new AudioClip(Constants.HIT), new AudioClip(Constants.GAME_OVER) };
		new GameObject("I18NManager").AddComponent<I18NManager>();

		GameObject playerObject = new GameObject("Player");
		playerObject.AddComponent<Rigidbody2D>();
		manager.player = playerObject.AddComponent<Player>();
		// The explosion is a child of the player and starts inactive; Program prints its
		// activeSelf after the player hits a shape.
		manager.player.explosion = new GameObject("Explosion");
		manager.player.explosion.transform.parent = playerObject.transform;
		manager.player.explosion.SetActive(false);

		RectShape shape = new GameObject("Shape").AddComponent<RectShape>();
		shape.transform.position = new Vector3(4f, 3f, 0f);
		shape.homingStyle = RectShape.HomingStyle.Chase;
		shape.target = playerObject;
		// This is the only shape GameManager knows: GameInit resets and pushes it, and GameOver
		// stops it.
		manager.shapes = new[] { shape };

		ObjectSpawner spawner = new GameObject("Spawner").AddComponent<ObjectSpawner>();
		spawner.transform.position = new Vector3(0f, 5f, 0f);
		// With BoxCollider.center at zero and the spawner at (0, 5, 0), the collider's bounds run
		// from (-5, 5, 0) to (5, 5, 0), a flat 10-wide line.
		spawner.GetComponent<BoxCollider>().size = new Vector3(10f, 0f, 0f);
		spawner.spawnSP = spawner.gameObject.AddComponent<ParkourSP>();
		spawner.spawnRandomX = true;
		spawner.spawnSpace = 1f;
		// Order matters: index 0 is the unconsumable item and index 1 the coin. Program's Alive
		// calls pass those indexes. The tags match the destroyer's list.
		spawner.prefabs = new[] { Item<Unconsumable>("unconsumable", playerObject), Item<Consumable>("consumable", playerObject) };
		manager.spawners = new[] { spawner };

		ObjectDestroyer destroyer = new GameObject("Destroyer").AddComponent<ObjectDestroyer>();
		destroyer.destroyWhenOver = new List<string> { "unconsumable", "consumable" };

		new GameObject("BestTimeLabel").AddComponent<BestTimeLabel>();

		GameObject messagePopup = Engine.Prefab("MessagePopup");
		MessagePopup message = messagePopup.AddComponent<MessagePopup>();
		message.messageLabel = Child(messagePopup, "Label").AddComponent<UILabel>();
		message.closeButton = Child(messagePopup, "CloseButton").AddComponent<UIButton>();
		Child(messagePopup, "AutoHideButton").AddComponent<AutoHideButton>();
		// The popup stays a prefab; the asset path is the one ShopChargeManager.Show passes to
		// Resources.Load before instantiating it.
		Engine.Asset(IapExtension.Constants.UIPrefabsResDir + "MessagePopup", messagePopup);

		GameObject exitPopup = Engine.Prefab("ExitPopup");
		ExitPopup exit = exitPopup.AddComponent<ExitPopup>();
		exit.yesButton = Child(exitPopup, "YesButton").AddComponent<UIButton>();
		exit.noButton = Child(exitPopup, "NoButton").AddComponent<UIButton>();
		Engine.Asset(IapExtension.Constants.UIPrefabsResDir + "ExitPopup", exitPopup);

		Engine.Asset(AboutAssetName, new TextAsset(AboutText));
		GameObject aboutObject = new GameObject("AboutButton");
		// The object is deactivated first, so AboutButton's Awake and OnEnable wait until
		// assetBundleName is set; SetActive(true) then wakes it.
		aboutObject.SetActive(false);
		aboutObject.AddComponent<AboutButton>().assetBundleName = AboutAssetName;
		aboutObject.SetActive(true);
		new GameObject("ExitButton").AddComponent<ExitButton>();

		new GameObject("MainScene").AddComponent<MainScene>();
	}

	/// <summary>
	/// Builds an out-of-scene item prefab named after T, tagged for the destroyer, whose T aims at
	/// target. For example, Item&lt;Consumable&gt;("consumable", player) gives a prefab
	/// "Consumable" tagged "consumable".
	/// </summary>
	private static GameObject Item<T>(string tag, GameObject target) where T : RectShape
	{
		GameObject item = Engine.Prefab(typeof(T).Name);
		item.tag = tag;
		item.AddComponent<T>().target = target;
		return item;
	}

	/// <summary>
	/// The child is made out of scene and hangs under a prefab, so it only enters the scene when
	/// Object.Instantiate clones its parent's hierarchy.
	/// </summary>
	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = Engine.Prefab(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
