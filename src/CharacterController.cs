/*
 * Moves and animates the goat: a jump sets an upward velocity, the driving calls flip the
 * IsDriving flag, and leaving a vehicle turns the collider back on and places the goat beside its
 * parent.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour {

	private static CharacterController _instance = null;

	public static CharacterController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (CharacterController)FindObjectOfType(typeof(CharacterController));
			}
			return _instance;
		}
	}

	public float jumpSpeed = 5.0f;

	// Out of a vehicle the goat lands this far beside it, beyond the 4.5 take-over reach.
	public float exitDistance = 5.0f;

	public void Jump()
	{
		GetComponent<Rigidbody>().velocity = new Vector3(0, jumpSpeed, 0);
	}

	public void DisableCollider()
	{
		GetComponent<Collider>().enabled = false;
	}

	public void EnableCarDrivingAnimation()
	{
		GetComponent<Animator>().SetBool("IsDriving", true);
	}

	public void DisableCarDrivingAnimation()
	{
		GetComponent<Animator>().SetBool("IsDriving", false);
		GetComponent<Collider>().enabled = true;
		if (transform.parent)
		{
			// With the parent at (10, 0, 0) the goat lands at (15, 0, 0), while an unparented goat
			// stays where it is.
			transform.position = transform.parent.position + new Vector3(exitDistance, 0, 0);
		}
	}
}
