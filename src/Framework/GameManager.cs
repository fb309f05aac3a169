/*
 * Runs one round. GameInit resets the player and shapes, clears every spawner, makes each spawned
 * item get a push and enables spawning, then starts the clock. While playing, Update steers the
 * player toward the held pointer. GameOver stops all shapes and spawning, stores the round time
 * when it beats the best in PlayerPrefs and raises BestTimeChangeEvent. Sounds are picked by clip
 * name.
 */
using UnityEngine;
using System;

namespace Framework
{
	public class GameManager : UnitySingleton<GameManager>
	{
		public Player player;
		public RectShape[] shapes;
		public ObjectSpawner[] spawners;
		public AudioSource audioSource;
		public AudioClip[] clips;

		/// <summary>
		/// Raised with the new best time, in milliseconds.
		/// </summary>
		public event Action<int> BestTimeChangeEvent;

		private bool playing;
		private float roundStartTime;

		public void GameInit()
		{
			player.ResetPosition();
			player.ResetAppreance();

			foreach (RectShape shape in shapes)
			{
				shape.ResetPosition();
				shape.GiveAPush();
			}

			foreach (ObjectSpawner spawner in spawners)
			{
				spawner.RemoveAll();
				// The callback expects every spawned item to carry a RectShape.
				spawner.SetOnSpawn(item => item.GetComponent<RectShape>().GiveAPush());
				spawner.EnableSpawn(true);
			}

			roundStartTime = Time.time;
			playing = true;
			PlaySound(Constants.BGM);
		}

		void Update()
		{
			if (playing && Input.GetMouseButton(0))
			{
				player.GetCloseTo(Camera.main.ScreenToWorldPoint(Input.mousePosition), player.speed);
			}
		}

		public void GameOver()
		{
			playing = false;

			foreach (RectShape shape in shapes)
			{
				shape.StopMoving();
			}

			foreach (ObjectSpawner spawner in spawners)
			{
				spawner.ForEach<RectShape>(shape => shape.StopMoving());
				spawner.EnableSpawn(false);
			}

			// Milliseconds, truncated: 12.3456 s elapsed gives 12345.
			int time = (int)((Time.time - roundStartTime) * 1000f);
			// Only a strictly longer round replaces the best; with no key stored, GetBestTime
			// returns 0, so the first positive time is kept.
			if (time > GetBestTime())
			{
				PlayerPrefs.SetInt(FrameworkConstants.BEST_TIME_KEY, time);
				if (BestTimeChangeEvent != null)
				{
					BestTimeChangeEvent(time);
				}
			}

			PlaySound(Constants.GAME_OVER);
		}

		public void GetCoin(GameObject coin)
		{
			coin.GetComponent<SpawnItem>().DestroySelf();
			PlaySound(Constants.GAIN_SCORE);
		}

		public void PlaySound(string name)
		{
			// Every clip with that name plays; with no match, nothing plays.
			foreach (AudioClip clip in clips)
			{
				if (clip.name == name)
				{
					audioSource.PlayOneShot(clip);
				}
			}
		}

		public int GetBestTime()
		{
			return PlayerPrefs.GetInt(FrameworkConstants.BEST_TIME_KEY);
		}
	}
}
