/*
 * Spawns one random prop from propObj through the object pool at its own position, then destroys
 * itself. Levels up to 4 leave out the last two entries.
 */
using UnityEngine;

public class RandomProps : MonoBehaviour {
	
	public GameObject[] propObj;
	void Start () {
		if(UIManager.curLevelID <= 4){
			ObjectBuffer.InstantiateObject(propObj[Random.Range(0,propObj.Length-2)],transform.position,Quaternion.identity);
			
		}else{
			ObjectBuffer.InstantiateObject(propObj[Random.Range(0,propObj.Length)],transform.position,Quaternion.identity);
		}
		Destroy(gameObject);
	}
}
