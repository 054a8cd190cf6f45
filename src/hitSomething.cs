/*
 * Calls fireFailed on the GUI controller for any collision except with objects tagged noHit.
 */
using UnityEngine;

[System.Serializable]
public class hitSomething : MonoBehaviour
{
public controlScript guiController;
void OnCollisionEnter(Collision collision) {
	if(collision.gameObject.tag == "noHit"){
		return;
	}

	guiController.fireFailed();
}
}
