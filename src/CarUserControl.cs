/*
 * Parks or frees the vehicle's Rigidbody, with Instance finding the first active one and caching
 * it until that one is destroyed.
 */
using UnityEngine;

public class CarUserControl : MonoBehaviour {

	private static CarUserControl _instance = null;

	public static CarUserControl Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (CarUserControl)FindObjectOfType(typeof(CarUserControl));
			}
			return _instance;
		}
	}

	// A kinematic vehicle is parked.
	public void SetRigidBodyForCar(bool isKinematic)
	{
		GetComponent<Rigidbody>().isKinematic = isKinematic;
	}
}
