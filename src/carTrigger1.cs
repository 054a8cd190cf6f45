/*
 * Counts how many colliders tagged TrailerTrigger currently overlap this object. When the count
 * reaches exactly four, it sets car1Parked on the trailer handler and destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class carTrigger1 : MonoBehaviour
{
	
private int trailerTriggerCount;
public trailerHandler trailerScript;
void OnTriggerEnter (Collider coll) {
	if(coll.tag == "TrailerTrigger"){
		trailerTriggerCount++;
		if(trailerTriggerCount == 4){
			trailerScript.car1Parked = true;
			Destroy(gameObject);
		}
	}
}
void OnTriggerExit(Collider coll) {
	if(coll.tag == "TrailerTrigger"){
		trailerTriggerCount--;
	}
}
}
