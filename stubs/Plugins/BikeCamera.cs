// Stand-in for the motorbike asset's chase camera: once given its target (and the target's
// bikeScript), it stays distance behind and height above the target, looking at it, placed again
// in every LateUpdate; SetBikeDetails places it at once.
using UnityEngine;

public class BikeCamera : MonoBehaviour
{
	public Transform target;
	public BikeControl bikeScript;
	public float distance = 5f;
	public float height = 2f;

	public void SetBikeDetails()
	{
		LateUpdate();
	}

	void LateUpdate()
	{
		if (target == null)
			return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
