using UnityEngine;

[System.Serializable]
public class wheelBoardAlignment : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;

	void FixedUpdate () {
		// Steers with the wheel but does not roll.
		transform.localRotation = Quaternion.Euler(0, CorrespondingCollider.steerAngle, 0);
	}
}
