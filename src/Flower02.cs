/*
 * Emitter without sound whose first cycle waits shootTime, which is then zeroed so later cycles
 * start at once. Bullets spawn at the CountTarget projection of each muzzle, with an optional
 * effect at the muzzle itself.
 */
using UnityEngine;
using System.Collections;

public class Flower02 :FlowerAttribute
{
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
					ObjectBuffer.InstantiateObject(bullet,CountTarget(bulletPos[j]), Quaternion.Euler(0,bulletPos[j].eulerAngles.y,0));
				}
			}
			yield return new WaitForSeconds(numTime);
		}
		yield return new WaitForSeconds(intervalTime);
		isShoot = true;
	}
}
