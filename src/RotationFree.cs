/*
 * Forces the object's world rotation back to a stored value every frame. The value is captured in
 * Awake or set by SetDirection.
 */
using UnityEngine;

public class RotationFree : MonoBehaviour 
{
	private Quaternion originalRotation;

	void Awake()
	{
		originalRotation = this.gameObject.transform.rotation;
	}

	void Update()
	{
		this.gameObject.transform.rotation = originalRotation;
	}

	public void SetDirection(Vector3 direction)
	{
		// Points the up axis along direction while keeping world forward.
		originalRotation = Quaternion.LookRotation(Vector3.forward, direction);
	}
}
