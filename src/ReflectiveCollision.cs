/*
 * Bounces a rigidbody off whatever it hits by mirroring its earlier velocity about the contact
 * normal. It then tells subscribers the new velocity. physicsType selects whether 2D or 3D
 * contacts are used, and the optional rigidbody fields fall back to the component on the same
 * object.
 */
using UnityEngine;
using System;

public class ReflectiveCollision : MonoBehaviour 
{
	public enum PhysicsType
	{
		Physics2D,
		Physics3D,
	}

	public PhysicsType physicsType;

	public Rigidbody2D optional_rigidbody2D;
	private Vector2 preVelocity2D;

	public Rigidbody optional_rigidbody3D;
	private Vector3 preVelocity3D;

	public event Action<Vector3> OnReflectEvent;

	// Update is called once per frame
	void Update () 
	{
		// The velocity from the last Update is kept because the reflection uses it instead of the
		// body's current velocity.
		SavePreVelocity ();
	}


	void SavePreVelocity()
	{
		switch (physicsType) 
		{
		case PhysicsType.Physics2D:
			var rb2d = optional_rigidbody2D != null ? optional_rigidbody2D : this.GetComponent<Rigidbody2D> ();
			if (rb2d != null) 
			{
				preVelocity2D = rb2d.velocity;
			}
			break;
		case PhysicsType.Physics3D:
			var rb = optional_rigidbody3D != null ? optional_rigidbody3D : this.GetComponent<Rigidbody> ();
			if (rb != null)
			{
				preVelocity3D = rb.velocity;
			}
			break;
		}
	}

	void OnCollisionEnter2D( Collision2D cIn )
	{
		if (physicsType == PhysicsType.Physics2D) 
		{
			var rb2d = optional_rigidbody2D != null ? optional_rigidbody2D : this.GetComponent<Rigidbody2D> ();
			if (rb2d != null)
			{
				// Only the first contact point is used. A velocity (3,-2) hitting a floor with
				// normal (0,1) becomes (3,2).
				var reflectVelocity = (Vector2)Vector3.Reflect (preVelocity2D, cIn.contacts [0].normal);
				rb2d.velocity = reflectVelocity;

				OnReflect (reflectVelocity);
			}
		}
	}

	void OnCollisionEnter( Collision cIn )
	{
		if (physicsType == PhysicsType.Physics3D) 
		{
			var rb = optional_rigidbody3D != null ? optional_rigidbody3D : this.GetComponent<Rigidbody> ();
			if (rb != null) 
			{
				var reflectVelocity = Vector3.Reflect (preVelocity3D, cIn.contacts [0].normal);
				rb.velocity = reflectVelocity;

				OnReflect (reflectVelocity);
			}
		}
	}

	/// <summary>
	/// A subscriber's exception is logged and not passed into the physics callback. Subscribers
	/// after it in the list are skipped for that bounce.
	/// </summary>
	void OnReflect(Vector3 reflectVelocity)
	{
		if (OnReflectEvent != null) 
		{
			try 
			{
				OnReflectEvent (reflectVelocity);
			} 
			catch (Exception e) 
			{
				UnityEngine.Debug.LogException (e);
			}
		}
	}
}
