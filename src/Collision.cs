/*
 * Sends a TriggerEnter message to the parent when entering a TriggerEnter-tagged trigger, and
 * destroys itself on entering a TriggerExit-tagged one.
 */
using UnityEngine;

public class Collision : MonoBehaviour {
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "TriggerEnter"){
			transform.parent.SendMessage("TriggerEnter");
			
		}
		
		if(other.tag =="TriggerExit"){
			Destroy(gameObject);
		}
	}
}
