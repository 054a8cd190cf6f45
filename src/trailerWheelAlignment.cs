/*
 * Each physics step, aligns the wheel mesh with its collider, using the collider's steer angle and
 * a spin angle that accumulates by rpm times 6, which is degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class trailerWheelAlignment : MonoBehaviour
{
    public WheelCollider CorrespondingCollider;

    private float RotationValue = 0.0f;
    private int wheelRotation;
     
    void FixedUpdate () {
         transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, wheelRotation);
        RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
    }
}
