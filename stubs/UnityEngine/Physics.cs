// Plain stand-in for the Unity engine (UnityEngine): bodies, colliders and collisions without collision
// detection. Engine.Frame moves each body by its velocity; the host delivers collisions and triggers.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f;

		public void AddForce(Vector2 force)
		{
			velocity += force / mass * Time.deltaTime;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	public class Collider2D : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	public struct ContactPoint2D
	{
		public Vector2 normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}
}
