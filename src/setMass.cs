/*
 * At start, places the Rigidbody's center of mass at the marker's localPosition.
 */
using UnityEngine;

[System.Serializable]
public class setMass : MonoBehaviour {
public Transform centerOfMass;
	void Start(){
		GetComponent<Rigidbody>().centerOfMass = centerOfMass.localPosition;
	}
}
