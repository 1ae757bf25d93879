/*
 * Spins the object one full turn about y in roughly rotationTime seconds.
 */
using UnityEngine;
using System.Collections;

public class ObjectRotationScript : MonoBehaviour {

	// GameplayManager waits 0.8 s for this turn before it moves the camera.
	public float rotationTime = 0.8f;

	public void RotateCarForAnimation()
	{
		StartCoroutine(RotateCar());
	}

	IEnumerator RotateCar()
	{
		float angle = 0;
		while (angle < 360)
		{
			// At 60 fps, (1/60) / 0.8 gives 7.5 degrees a frame over 48 frames, and the check
			// below trims the last step so the total lands on exactly 360.
			float step = Mathf.Lerp(0, 360, Time.deltaTime / rotationTime);
			if (angle + step > 360)
			{
				step = 360 - angle;
			}
			angle += step;
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, (transform.localEulerAngles.y + step) % 360, transform.localEulerAngles.z);
			yield return null;
		}
	}
}
