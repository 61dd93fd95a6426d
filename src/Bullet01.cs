/*
 * Enemy bullet that moves forward on each running frame and yaws toward the player only while the
 * elapsed time t lies between time1 and time2. When it is destroyed, it spawns its effect at a
 * point projected along the camera ray instead of at its own position.
 */
using UnityEngine;

public class Bullet01 :BulletAttribute
{
	public Transform obj;

	public float time1;

	public float time2;
	
	private bool target = false;

	private Ray ray;
	private float a;
    private float h;

	void Start()
	{
		Init();
	}

    /// <summary>
    /// Returns the point on the camera ray through targetPos that lies 15 units below the camera. a
    /// is the angle from straight down, so moving 15/cos(a) along the ray drops 15 vertically; for
    /// example, a = 60 degrees gives a distance of 30.
    /// </summary>
    public Vector3 Perspective(Vector3 targetPos)
    {
        ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position, targetPos - UIManager.UIManagerScript.gameCameraTrans.position);

        a = Vector3.Angle(ray.direction, Vector3.down);
        return ray.GetPoint(15.0f / (Mathf.Cos(a / 180 * 3.1415926f)));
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
				// Tested before time1, so once t passes time2 homing stops for good.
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
                    thisTrans.rotation = Quaternion.Lerp(thisTrans.rotation, Quaternion.Euler(0, rot.eulerAngles.y, 0), Time.deltaTime * 2.0f);
				}
			}

            thisTrans.Translate(Vector3.forward * Time.deltaTime * 6.0f, Space.Self);
            thisTrans.Translate(Vector3.forward * Time.deltaTime * speed);
		}
	}

	public override void DestroyObj()
	{
		ObjectBuffer.DestroyBufferObject(gameObject);
		if(destroyParticle)
		{
            Instantiate(destroyParticle, Perspective(thisTrans.position), thisTrans.rotation);
		}
	}
}
