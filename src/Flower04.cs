/*
 * Fires num volleys from the children of parent, all aimed one way. At the start of each cycle,
 * parent is turned to face the player on the horizontal plane from its projected point, and the
 * child muzzles, rotating with it, supply the spawn yaws.
 */
using UnityEngine;
using System.Collections;

public class Flower04 :FlowerAttribute
{
	/*
	 * 子弹方向保持一致（与飞机方向一致）
	 * */

	public Transform parent;

	private Quaternion angle;

	void Start()
	{
		Init();
		// Muzzles are read once here, so children added to parent later are not used.
		int count = parent.GetChildCount();
		bulletPos = new Transform[count];
		for(int i = 0;i < count;i ++)
		{
			bulletPos[i] = parent.GetChild(i);
		}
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
		if(PCManager.PCManagerScript.pcObj)
		{
            angle = Quaternion.LookRotation(PCManager.PCManagerScript.pcObj.position - CountTarget(parent));
		}
		parent.eulerAngles = new Vector3(0.0f, angle.eulerAngles.y, 0.0f);
		for(int i = 0;i < num;i ++)
		{
			for(int j = 0;j < bulletPos.Length;j ++)
			{
				if(enabled)
				{
					ObjectBuffer.InstantiateObject(bullet, CountTarget(bulletPos[j]), Quaternion.Euler(0,bulletPos[j].eulerAngles.y,0));
				}
			}
			yield return new WaitForSeconds(numTime);
		}
		yield return new WaitForSeconds(intervalTime);
		isShoot = true;
	}
}
