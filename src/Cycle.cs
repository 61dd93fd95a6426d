/*
 * Inspector-serializable pair of a segment transform and its length, used by GeomorphicCycle to
 * place segments one after another.
 */
using UnityEngine;
[System.Serializable]
public class Cycle {
	public Transform obj;
	public float length;
}
