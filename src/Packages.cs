/*
 * Plays a four-frame horizontal strip on the UITexture: uvRect moves a quarter width every 0.2
 * seconds and wraps after the fourth frame.
 */
using UnityEngine;

public class Packages : MonoBehaviour {
	private UITexture uitexture;

	private int i;

	private float fenNum = 4.0f;



	void Start () {
		uitexture = gameObject.GetComponent<UITexture>();
		InvokeRepeating("ChangeNum",0f,0.2f);
	}


	void ChangeNum(){

		uitexture.uvRect = new Rect(1 /fenNum*i, 0, 1/fenNum, 1f);
		i++;
		if( i == fenNum)
		{
			i=0;
		}

	}
}
