/*
 * Trigger zone that makes any entering object whose tag is listed destroy itself, for 3D and 2D
 * colliders alike.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectDestroyer : MonoBehaviour 
{
	public List<string> destroyWhenOver;

	private void OnTriggerEnter( Collider cIn )
	{
		Debug.Log ("ObjectDestroyer: OnTriggerEnter");

		if( destroyWhenOver.Contains( cIn.gameObject.tag ) )
		{	
			// Every object with a listed tag must carry a SpawnItem, or this call hits a null
			// component.
			cIn.gameObject.GetComponent<SpawnItem>().DestroySelf();
		}
	}

	void OnTriggerEnter2D( Collider2D cIn )
	{
		if (destroyWhenOver.Contains (cIn.gameObject.tag))
		{	
			cIn.gameObject.GetComponent<SpawnItem> ().DestroySelf ();
		}
	}
}
