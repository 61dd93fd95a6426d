/*
 * Fires num volleys from every bulletPos with sound and hands each muzzle Transform to the spawned
 * bullet as stopPos, so the bullet stays on that muzzle until it starts moving.
 */
using UnityEngine;
using System.Collections;

public class Flower03 :FlowerAttribute
{
	/*
	 * 飞机保持与玩家在同一直线生成子弹(与飞机坐标保持一致)
	 * */
	public int type = 1;
	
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
		for(int i = 0;i < num;i ++)
		{
			for(int j = 0;j < bulletPos.Length;j ++)
			{
				if(enabled)
				{
					soundPlay();
					GameObject obj = ObjectBuffer.InstantiateObject(bullet, bulletPos[j].position, Quaternion.Euler(0,bulletPos[j].eulerAngles.y,0));
					// type picks which bullet script receives stopPos: 1 for PCBullet02 and 2 for
					// Bullet03. The bullet prefab must carry that component.
					if(type == 1)
					{
						obj.GetComponent<PCBullet02>().stopPos = bulletPos[j];
					}
                    if (type == 2)
                    {
                        obj.GetComponent<Bullet03>().stopPos = bulletPos[j];
                    }
				}
			}
			yield return new WaitForSeconds(numTime);
		}
		yield return new WaitForSeconds(intervalTime);
		isShoot = true;
	}
}
