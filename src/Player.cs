using UnityEngine;

using Framework;

public class Player : MonoBehaviour 
{
	public GameObject explosion;
	private Vector3 playerPos;

	public float speed = 100f;

	// Use this for initialization
	void Start () 
	{
		playerPos = this.gameObject.transform.localPosition;
	}

	// Update is called once per frame
	void Update () 
	{
	}
		
	// OnCollisionEnter is called when this collider/rigidbody has begun touching another rigidbody/collider
	void OnCollisionEnter2D( Collision2D cIn )
	{
		// The tag decides the outcome: unconsumable ends the round, consumable gives a coin, and
		// any other tag is ignored.
		if( cIn.gameObject.tag == "unconsumable" )
		{
			Explode ();
			GameManager.Instance.GameOver ();
		}
		else if( cIn.gameObject.tag == "consumable" )
		{
			GameManager.Instance.GetCoin (cIn.gameObject);
		}
	}

	public void Explode()
	{
		NGUITools.SetActive (explosion.gameObject, true);
		GameManager.Instance.PlaySound (Constants.HIT);

		// Zeroing velocity stops the body where it was hit.
		this.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
	}

	public void ResetAppreance()
	{
		NGUITools.SetActive (explosion.gameObject, false);
	}
		
	public void ResetPosition()
	{
		this.gameObject.transform.localPosition = playerPos;
	}
		
	public void GetCloseTo( Vector3 target, float speed )
	{
		// Force scales with mass, so acceleration is speed times the offset whatever the
		// mass. An offset of 2 with speed 100 gives 200 units/s².
		this.gameObject.GetComponent<Rigidbody2D>().AddForce( speed * 
			this.gameObject.GetComponent<Rigidbody2D>().mass * (target - this.gameObject.transform.position));
	}
}
