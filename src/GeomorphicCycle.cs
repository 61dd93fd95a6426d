/*
 * Extends a track one segment per TriggerEnter message. It first works through cycle1 in order,
 * then picks random cycle2 segments. Each segment is parented under this object and placed further
 * along local z by the running total currentLength.
 */
using UnityEngine;

public class GeomorphicCycle : MonoBehaviour {

	public Cycle[] cycle1;
	public Cycle[] cycle2;
	
	public float currentLength;
	private int cycle1Index;
	private int cycle2Index;
	private Transform segment;
	
	/// <summary>
	/// Called by name through SendMessage, for example from Collision when a TriggerEnter-tagged
	/// trigger is entered.
	/// </summary>
	void TriggerEnter(){

		if(cycle1Index < cycle1.Length){
			currentLength += cycle1[cycle1Index].length;
			segment = Instantiate(cycle1[cycle1Index].obj) as Transform;
			segment.parent = transform;
			segment.localPosition = new Vector3(0,0,currentLength);
			segment.localScale = Vector3.one;

			cycle1Index ++;
		}else{
			// With cycle1 used up and no cycle2 entries, forward scrolling stops because the
			// controlling script's moveSpeed is set to zero.
			if(cycle2.Length == 0){
				UIManager.UIManagerScript.controlScript.moveSpeed = 0;
			}else{
				cycle2Index = Random.Range(0,cycle2.Length); 
				// A cycle2 segment advances the total by its length minus 1. For example, from 20
				// a length of 10 places it at z=29.
				currentLength += cycle2[cycle2Index].length-1;
				segment = Instantiate(cycle2[cycle2Index].obj) as Transform;
				segment.parent = transform;
				segment.localPosition = new Vector3(0,0,currentLength);
				segment.localScale = Vector3.one;
			}
		}
	}
	
}
