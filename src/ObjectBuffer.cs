/*
 * Pools game objects per prefab. Awake builds each Buffer's inactive instances under a holder
 * object and maps each prefab to its buffer index. InstantiateObject then hands out an inactive
 * instance, positioned and activated, and DestroyBufferObject returns it by deactivating it.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// A fixed ring of bufferSize inactive copies of one prefab, plus extra copies made on demand when
/// every copy is in use.
/// </summary>
[System.Serializable]
public class Buffer{

	public GameObject prefab;
	public int bufferSize;
	private GameObject[] objects;
	private int index;
	[HideInInspector]
	public GameObject obj;
	[HideInInspector]
	public GameObject objParent;	
	/// <summary>
	/// Must run before GetGameObject, since it creates the objects array and the holder object.
	/// </summary>
	public void Init(){		
		objects = new GameObject[bufferSize];
		objParent = new GameObject(prefab.name);
		for (int i = 0; i < bufferSize; i++) {
			objects[i] = UnityEngine.Object.Instantiate(prefab) as GameObject;
			objects[i].transform.parent = objParent.transform;
			objects[i].SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Scans round-robin from index for an inactive copy and leaves index just past the copy it
	/// returns. Example: size 3, index 1, copies 1 and 2 active and 0 inactive: the scan returns
	/// copy 0 and index ends at 1.
	/// </summary>
	public GameObject GetGameObject(){		
		for (int i = 0; i < bufferSize; i++) {
			obj = objects[index];			
			if(!obj.active) break;			
			index = (index + 1)%bufferSize;
		}

		// When every pooled copy is active, a new copy outside the ring is made. Its "CanDestroy"
		// name makes DestroyBufferObject destroy it instead of deactivating it.
		if(obj.active){
			obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
			obj.SetActiveRecursively(false);
			obj.name = "CanDestroy";
			obj.transform.parent = objParent.transform;
			return obj;
		}
		index = (index + 1)%bufferSize;
		return obj;
	}
	
}

public class ObjectBuffer: MonoBehaviour {

	private static ObjectBuffer objectBuffer;
	public Buffer[] buffer;
	private static Transform thisTransform;
	
	static Hashtable hash = new Hashtable();
	/// <summary>
	/// Buffers are keyed by prefab, so a prefab listed twice makes Hashtable.Add throw.
	/// </summary>
	void Awake(){	
		objectBuffer = this;
		thisTransform = transform;
		hash = new Hashtable();
		
		for (int i = 0; i < buffer.Length; i++) {
			buffer[i].Init();
			buffer[i].objParent.transform.parent = thisTransform;
			hash.Add(buffer[i].prefab,i);	
		}
		
	}
	
	
	/// <summary>
	/// A prefab with no buffer logs a message and returns null.
	/// </summary>
	public static GameObject InstantiateObject(GameObject prefab,Vector3 pos, Quaternion mRotation){
		GameObject obj = null;
		
		if(hash.ContainsKey(prefab)){			
			obj = objectBuffer.buffer[(int) hash[prefab]].GetGameObject();
			obj.transform.position = pos;
			obj.transform.rotation = mRotation;
			obj.SetActiveRecursively(true);
		}else{
			print(prefab+" is null");
		}
		
		return obj;
	}
	
	/// <summary>
	/// Ring copies are only deactivated so they can be handed out again; overflow copies are
	/// destroyed.
	/// </summary>
	public static void DestroyBufferObject(GameObject obj){
	
		if(obj.name == "CanDestroy"){
			Destroy(obj);
		}else{
			obj.SetActiveRecursively(false);
		}
	}
}
