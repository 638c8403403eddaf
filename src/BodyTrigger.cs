using UnityEngine;

/// <summary>
/// On the rider's body: reaching a collider tagged "Finish" ends the level, touching one tagged
/// "Ground" counts a crash.
/// </summary>
public class BodyTrigger : MonoBehaviour
{
	public static bool finish;

	void Start()
	{
		finish = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Finish"))
			finish = true;
		else if (other.gameObject.CompareTag("Ground"))
			UserPrefs.crashCount++;
	}
}
