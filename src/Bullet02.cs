/*
 * Enemy bullet that flies straight ahead at speed plus a fixed 6 units per second while the game
 * runs, with no homing.
 */
using UnityEngine;

public class Bullet02 :BulletAttribute
{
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
            thisTrans.Translate(Vector3.forward * 6.0f * Time.deltaTime, Space.Self);
            thisTrans.Translate(Vector3.forward * Time.deltaTime * speed);
		}
	}
}
