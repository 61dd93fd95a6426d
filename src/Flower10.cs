/*
 * Aimed emitter that starts disabled, so it fires only once another component enables it. Each
 * shot spawns at a muzzle's projection and faces the player's full 3D position from there.
 */
using UnityEngine;
using System.Collections;

public class Flower10 : FlowerAttribute
{
	private Quaternion angle;

	private Vector3 pos;
	
	void Start()
    {
		enabled = false;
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
					pos = CountTarget(bulletPos[j]);
					if(PCManager.PCManagerScript.pcObj)
					{
						// If the player object is gone, angle keeps its previous value.
						angle = Quaternion.LookRotation(PCManager.PCManagerScript.pcObj.position - pos);
					}
					ObjectBuffer.InstantiateObject(bullet, pos, angle);
				}
			}
            yield return new WaitForSeconds(numTime);
        }
        yield return new WaitForSeconds(intervalTime);
		isShoot = true;
	}
}
