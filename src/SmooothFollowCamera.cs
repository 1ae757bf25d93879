using UnityEngine;

public class SmooothFollowCamera : MonoBehaviour {

	public Transform target;
	public float distance = 3.0f;
	public float height = 1.5f;

	// Stands distance behind and height above the target, looking at it.
	void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		transform.position = target.position - target.forward * distance + new Vector3(0, height, 0);
		transform.LookAt(target);
	}
}
