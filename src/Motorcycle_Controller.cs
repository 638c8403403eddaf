using UnityEngine;

/// <summary>
/// The bike: holds the control flags that the HUD sets, and moves the body for jump and respawn.
/// </summary>
public class Motorcycle_Controller : MonoBehaviour
{
	/// <summary>
	/// The rider's body; its object carries the engine sound.
	/// </summary>
	public Rigidbody body;
	public bool isLvlComplete, pressAccelerate, pressBrake, pressLeft, pressRight;
	public float jumpSpeed = 5f;
	private Vector3 startPosition;

	void Start()
	{
		startPosition = body.transform.position;
	}

	public void Jump()
	{
		body.velocity = new Vector3(body.velocity.x, jumpSpeed, body.velocity.z);
	}

	/// <summary>
	/// Puts the body back where it stood when the level started, at rest.
	/// </summary>
	public void Respawn()
	{
		body.transform.position = startPosition;
		body.velocity = Vector3.zero;
	}
}
