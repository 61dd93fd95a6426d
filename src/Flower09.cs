/*
 * Fires each muzzle of bulletPos in turn, intervalTime apart, at the muzzle itself with its yaw
 * and an optional effect. The next pass starts as soon as the last wait ends.
 */
using UnityEngine;
using System.Collections;

public class Flower09 :FlowerAttribute
{
	/*
	 * 所有炮口依次开火
	 * */
	
	void Start()
	{
		Init();
        curBullet = bullet;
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
				if(effects)
				{
					Instantiate(effects, bulletPos[j].position, Quaternion.identity);
				}
				ObjectBuffer.InstantiateObject(bullet, bulletPos[j].position, Quaternion.Euler(0,bulletPos[j].eulerAngles.y,0));
			}
			yield return new WaitForSeconds(intervalTime);
		}
		isShoot = true;
	}
}
