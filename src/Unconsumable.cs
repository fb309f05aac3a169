/*
 * Starts the inherited rectangle movement and attaches an empty handler to the spawned item's
 * self-destroy event.
 */
using UnityEngine;

public class Unconsumable : RectShape {

	// Use this for initialization
	void Start () 
	{
		Init_RectShape ();

		this.GetComponent<SpawnItem> ().onDestroySelfEvent += HandleonDestroySelfEvent;
	}

	void HandleonDestroySelfEvent (SpawnItem obj)
	{
	}
}
