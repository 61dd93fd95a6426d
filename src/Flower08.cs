/*
 * Fires one muzzle at a time, intervalTime apart, going through bulletPos in order. When
 * bulletPos1 is non-empty, the same-index muzzle there fires too, so bulletPos1 needs at least as
 * many entries as bulletPos.
 */
using UnityEngine;
using System.Collections;

public class Flower08 :FlowerAttribute
{
	/*
	 * 子弹方向固定
	 * */
	
	public Transform[] bulletPos1;
	
	void Start()
	{
		Init();
	}
	
	public void Update()
	{
		if(isShoot)
		{
			isShoot = false;
			StartCoroutine(Flower());
		}
	}
	
	private IEnumerator Flower()
	{
		yield return new WaitForSeconds(0.0f);
		for(int j = 0;j < bulletPos.Length;j ++)
		{
			if(enabled)
			{
				soundPlay();
				ObjectBuffer.InstantiateObject(bullet, bulletPos[j].position, Quaternion.Euler(0,bulletPos[j].eulerAngles.y,0));
				if(bulletPos1.Length != 0)
				{
					ObjectBuffer.InstantiateObject(bullet, bulletPos1[j].position, Quaternion.Euler(0,bulletPos1[j].eulerAngles.y,0));
				}
			}
			yield return new WaitForSeconds(intervalTime);
		}
		isShoot = true;
	}
}
