/*
 * Emitter that fires num volleys, one bullet from each bulletPos (yaw only) with a sound, numTime
 * apart, then waits intervalTime. Update restarts the coroutine only after isShoot is set again,
 * so one cycle runs at a time.
 */
using UnityEngine;
using System.Collections;

public class Flower01 :FlowerAttribute
{
	/*
	 * 敌人射击向下方
	 * */
	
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
					ObjectBuffer.InstantiateObject(bullet, bulletPos[j].position, Quaternion.Euler(0,bulletPos[j].eulerAngles.y,0));
				}
			}
			yield return new WaitForSeconds(numTime);
		}
		yield return new WaitForSeconds(intervalTime);
		isShoot = true;
	}
}
