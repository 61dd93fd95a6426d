/*
 * Exposes the most recently started instance, and its bossBlood array, through the static objValue
 * field.
 */
using UnityEngine;

public class ObjectValue : MonoBehaviour {
	public static ObjectValue objValue;
	public int[] bossBlood;
	void Start () {
		objValue = this;
	}
}
