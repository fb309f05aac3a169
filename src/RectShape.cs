/*
 * Moves a 2D body at a constant speed in whatever direction it has, and steers it toward or away
 * from a target each time ReflectiveCollision reports a bounce. Init_RectShape must run before the
 * movement methods, since it caches the rigidbody and the start position. Subclasses call it from
 * their own Start.
 */
using UnityEngine;


[RequireComponent (typeof(Rigidbody2D))]
[RequireComponent (typeof (ReflectiveCollision))]
public class RectShape : MonoBehaviour 
{
	public enum HomingStyle
	{
		/// <summary>
		/// None leaves the bounced direction unchanged, since the switch has no case for it.
		/// </summary>
		None,
		Chase,
		Avoid,
	}

	public HomingStyle homingStyle;
	public GameObject target;			//chase or avoid

	protected Rigidbody2D ownRigidBody;

	public float speed = 0.1f;
	public float persue_speed = 0.15f;
		
	private Vector3 originPosition;

	public void Init_RectShape()
	{
		ownRigidBody = this.GetComponent<Rigidbody2D> ();

		originPosition = this.gameObject.transform.localPosition;

		// event on reflect.
		this.GetComponent<ReflectiveCollision> ().OnReflectEvent += HandleOnReflectEvent;
	}
		
	public void NormalMove()
	{
		// Keeps the direction and resets the magnitude to speed every frame. A body at rest stays
		// at rest.
		ownRigidBody.velocity = speed * ownRigidBody.velocity.normalized;
	}

	public void ResetPosition()
	{
		this.gameObject.transform.localPosition = originPosition;
	}

	/// <summary>
	/// After 0.5 seconds the body is sent in a random direction at speed.
	/// </summary>
	public void GiveAPush()
	{
		this.Invoke ("GiveAPush_part2", 0.5f);
	}
	void GiveAPush_part2()
	{
		ownRigidBody.velocity = Random.insideUnitCircle.normalized * speed;
	}

	public void StopMoving()
	{
		ownRigidBody.velocity = Vector3.zero;
	}

	//Chase or avoid target gameobject.
	void HandleOnReflectEvent( Vector3 reflectVelocity )
	{
		// target must be assigned. The z difference is dropped when converting to Vector2.
		Vector2 toTarget = target.transform.position - 
			this.gameObject.transform.position;

		switch( homingStyle )
		{
		case HomingStyle.Chase:
			// Blends the unit heading persue_speed of the way toward the target. Heading (1,0)
			// with the target along (0,1) and 0.15 gives (0.85,0.15), times speed 0.1. The next
			// NormalMove restores full speed.
			ownRigidBody.velocity = Vector2.Lerp( ownRigidBody.velocity.normalized, 
				toTarget.normalized, persue_speed) * speed;
			break;

		case HomingStyle.Avoid:
			// Same blend, but toward the direction pointing away from the target.
			ownRigidBody.velocity = Vector2.Lerp( ownRigidBody.velocity.normalized, 
				-toTarget.normalized, persue_speed) * speed;	
			break;
		}
	}

	// Use this for initialization
	public void Start () 
	{
		Init_RectShape ();
	}
	
	// Update is called once per frame
	public void Update () 
	{
		NormalMove ();
	}
}
