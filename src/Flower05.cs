/*
 * Emitter that spaces shots shotTime apart even within a volley and alternates between bullet and
 * bullet2 from cycle to cycle.
 */
using UnityEngine;
using System.Collections;

public class Flower05 :FlowerAttribute
{
	/*
	 * 隔颗子弹出现不同的子弹样式
	 * */

	public float shotTime;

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
		yield return new WaitForSeconds(shootTime);
		shootTime = 0.0f;
		for(int i = 0;i < num;i ++)
		{
			for(int j = 0;j < bulletPos.Length;j ++)
			{
				if(enabled)
				{
					if(effects)
					{
						Instantiate(effects, bulletPos[j].position, Quaternion.identity);
					}
					ObjectBuffer.InstantiateObject(curBullet,CountTarget(bulletPos[j]), Quaternion.Euler(0,bulletPos[j].eulerAngles.y,0));
				}

				yield return new WaitForSeconds(shotTime);
			}

            yield return new WaitForSeconds(numTime);
		}
		yield return new WaitForSeconds(intervalTime);
        // Switches only after a whole cycle, from bullet to bullet2 when bullet2 is set and
        // otherwise back to bullet, so cycles go A, B, A; with no bullet2 it stays on bullet.
        if (curBullet == bullet && bullet2)
		{
            curBullet = bullet2;
        }
        else
		{
            curBullet = bullet;
        }
		isShoot = true;
	}
}
