/*
 * Ring emitter: each of num volleys spawns 18 bullets from the projection of the first muzzle
 * only, at yaws 0, 20 and so on up to 340 degrees.
 */
using UnityEngine;
using System.Collections;

public class Flower07 :FlowerAttribute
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
        for (int i = 0; i < num; i++)
		{
            // 18 times 20 covers 360 degrees, so changing one of these numbers needs the other
            // changed.
            for (int j = 0; j < 18; j++)
			{
				if(enabled)
				{
                    if (effects)
					{
                        Instantiate(effects, bulletPos[0].position, Quaternion.identity);
                    }
                    ObjectBuffer.InstantiateObject(bullet, CountTarget(bulletPos[0]), Quaternion.Euler(0, j * 20.0f, 0));
                }
            }
            yield return new WaitForSeconds(numTime);
        }
        yield return new WaitForSeconds(intervalTime);
		isShoot = true;
	}
}
