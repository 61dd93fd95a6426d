/*
 * Enemy bullet that flies forward at speed. While the elapsed time t lies between time1 and time2,
 * it turns toward the player's bearing on the horizontal plane at a Lerp rate of 8 per second.
 */
using UnityEngine;

public class Bullet04 :BulletAttribute
{
	/*
	 * 人形追踪弹
	 * */
	
	public float time1;
	
	public float time2;
	
	private bool target = false;

	void Start()
	{
		Init();
	}

	void Update ()
	{
		if(PCManager.destroyNpcBullet)
		{
            DestroyObj();
			return;
		}
		
		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)
		{
			if(PCManager.PCManagerScript.pcState != PCManager.PCSTATE.death)
			{
				t += Time.deltaTime;
				// Tested first, so after time2 the bullet keeps its last heading.
				if(t > time2)
				{
					target = false;
				}
				else if(t > time1)
				{
					target = true;
				}
				if(target && PCManager.PCManagerScript.pcObj)
				{
                    Quaternion rot = Quaternion.LookRotation(PCManager.PCManagerScript.pcObj.position - thisTrans.position);
                    thisTrans.rotation = Quaternion.Lerp(thisTrans.rotation, Quaternion.Euler(0, rot.eulerAngles.y, 0), Time.deltaTime * 8.0f);
				}
			}
			
			
            thisTrans.Translate(Vector3.forward * Time.deltaTime * speed);
		}
	}
}
