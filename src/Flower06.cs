/*
 * Fires num volleys from every muzzle, and all bullets in a volley share one yaw, angle. That
 * angle starts num*5 degrees off the first muzzle's yaw and moves by i*5 on each volley.
 */
using UnityEngine;
using System.Collections;

public class Flower06 :FlowerAttribute
{
	/*
	 * 子弹方向产生变化
	 * */
	
	public bool invert;
	
	private float angle;
	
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
		yield return new WaitForSeconds(shootTime);
		shootTime = 0.0f;
		if(invert)
		{
			// Example with invert, num = 3 and a base yaw of 0: angle starts at 15, and the three
			// volleys fly at 15, 10 and 0.
			angle = bulletPos[0].eulerAngles.y + num * 5;
		}
		else
		{
			angle = bulletPos[0].eulerAngles.y - num * 5;
		}
		for(int i = 0;i < num;i ++)
		{
			if(invert)
			{
				angle -= i *5;
			}
			else
			{
				angle += i * 5;
			}
			for(int j = 0;j < bulletPos.Length;j ++)
			{
				if(enabled)
				{
					if(effects)
					{
						Instantiate(effects, bulletPos[j].position, Quaternion.identity);
					}
					ObjectBuffer.InstantiateObject(bullet, CountTarget(bulletPos[j]), Quaternion.Euler(0,angle,0));
				}
			}
			yield return new WaitForSeconds(numTime);
		}
		yield return new WaitForSeconds(intervalTime);
		isShoot = true;
	}
}
