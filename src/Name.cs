/*
 * Wraps one sprite array in a serializable class; plane select fills two sprites per plane.
 */
using UnityEngine;
[System.Serializable]
public class Name {
	public UISprite[] name;
}
