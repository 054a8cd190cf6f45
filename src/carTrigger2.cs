/*
 * Counts how many colliders tagged TrailerTrigger2 currently overlap this object. When the count
 * reaches exactly four, it sets car2Parked on the trailer handler and destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class carTrigger2 : MonoBehaviour
{
	
private int trailerTriggerCount;
public trailerHandler trailerScript;
void OnTriggerEnter (Collider coll) {
    
	if(coll.tag == "TrailerTrigger2"){
		trailerTriggerCount++;
		if(trailerTriggerCount == 4){
			trailerScript.car2Parked = true;
			Destroy(gameObject);
		}
	}
}
void OnTriggerExit(Collider coll) {
	if(coll.tag == "TrailerTrigger2"){
		trailerTriggerCount--;
	}
}
}
