/*
 * Inspector-serializable record pairing a menu transform with a depth value, plus a menu reference
 * hidden from the inspector.
 */
using UnityEngine;
[System.Serializable]
public class UIMenu {
	public Transform obj;
	public float depth;
	[HideInInspector]
	public Transform menu;
}
