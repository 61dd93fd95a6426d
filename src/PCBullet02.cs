/*
 * Player homing missile: on enable it sits at its muzzle stopPos, and after 1 second GetTarget
 * picks a target and starts it moving with smoke. LateUpdate then steers it, moves it and checks
 * for hits by camera ray. It returns to the pool on a hit, after 7 seconds of flight, or if it has
 * no stopPos while waiting.
 */
using UnityEngine;

public class PCBullet02 :MonoBehaviour
{
	public int damage;

	public ParticleEmitter smork;

	[HideInInspector]
	public Transform stopPos;

	private int curDamage;

	private bool startMove = false;

	private Transform target;

	protected Transform thisTrans;

	private LayerMask layer;

    public AudioClip music1;

	private float t;

	private RaycastHit hit;
	
	void Start()
	{
        thisTrans = transform;
		layer = 1 << LayerMask.NameToLayer("Enemy");
		// Same damage rule as PCBullet01: scaled by fireAtt in tenths, minus gameFacilityValue +
		// 1, and at least 1.
		float c = PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireAtt * 1.0f /10.0f;
		curDamage = (int)(damage + c * damage);
		curDamage = curDamage - UIManager.gameFacilityValue - 1;
		if(curDamage <= 0)
		{
			curDamage = 1;
		}
	}
	
	void OnEnable()
	{
		t = 0;
		target = null;
		smork.emit = false;
		startMove = false;
		// The delay keeps the missile parked at stopPos for one second before any target is
		// chosen.
		Invoke("GetTarget", 1.0f);
	}
	
	void OnDisable()
	{
		CancelInvoke("GetTarget");
	}

	private void GetTarget()
	{
        if(UIManager.playMusic)
        {
            NGUITools.PlaySound(music1,0.1f);
        }

        if (UIManager.UIManagerScript == null || PCManager.PCManagerScript.pcObj == null)
        {
            return;
        }

        // A boss in layer 8 takes priority over tanks and planes and ends the search at once.
        if(target == null)
        {
            for (int i = 0; i < UIManager.npcBoss.Length; i++)
            {
                if (UIManager.npcBoss[i] && UIManager.npcBoss[i].gameObject.layer == 8)
                {
                    target = UIManager.npcBoss[i];
                    smork.emit = true;
                    startMove = true;
                    return;
                }
            }
        }

		int tankCount = UIManager.UIManagerScript.npcTanks.childCount;
		Transform[] tank = new Transform[tankCount];
		for(int j = 0;j < tankCount;j ++)
		{
			tank[j] = UIManager.UIManagerScript.npcTanks.GetChild(j);
		}
		
		int planesCount = UIManager.UIManagerScript.npcPlanes.childCount;
		Transform[] planeShip = new Transform[planesCount];
		for(int j = 0;j < planesCount;j ++)
		{
			planeShip[j] = UIManager.UIManagerScript.npcPlanes.GetChild(j);
		}

        if (PCManager.PCManagerScript.pcObj == null)
        {
            return;
        }

		Ray ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position, PCManager.PCManagerScript.pcObj.position - UIManager.UIManagerScript.gameCameraTrans.position);
		float a = Vector3.Angle(ray.direction, Vector3.down);
		// Reference point 100 units below the camera on the ray through the player; tanks are
		// measured from this point, while planes are measured from the player itself.
		Vector3 pos = ray.GetPoint(100.0f / (Mathf.Cos(a / 180 * 3.1415926f)));
		Transform nearestTank = null;
		Transform nearestPlane = null;
		if(tankCount != 0)
		{
			nearestTank = tank[0];
			for(int n = 1;n < tankCount;n ++)
			{
				if(Vector3.Distance(pos, nearestTank.position) > Vector3.Distance(pos, tank[n].position))
				{
					nearestTank = tank[n];
				}
			}
		}
		if(planesCount != 0)
		{
			nearestPlane = planeShip[0];
			for(int n = 1;n < planesCount;n ++)
			{
				if(Vector3.Distance(PCManager.PCManagerScript.pcObj.position, nearestPlane.position) > Vector3.Distance(PCManager.PCManagerScript.pcObj.position, planeShip[n].position))
				{
					nearestPlane = planeShip[n];
				}
			}
		}
		if(nearestTank != null && nearestPlane != null)
		{
			// Picks the tank when the nearest plane is farther from the player than the nearest
			// tank is from the reference point, and otherwise the plane's first child.
			if(Vector3.Distance(PCManager.PCManagerScript.pcObj.position, nearestPlane.position) > Vector3.Distance(pos, nearestTank.position))
			{
				target = nearestTank;
			}
			else
			{
				target = nearestPlane.GetChild(0);
			}
		}
		else
		{
			// With only one kind present, that kind is used. With neither, target stays null and
			// the missile still starts, flying without homing.
			if(nearestTank != null)
			{
				target = nearestTank;
			}
			if(nearestPlane != null)
			{
				target = nearestPlane.GetChild(0);
			}
		}
		smork.emit = true;
		startMove = true;
	}

	void LateUpdate()
	{
        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)
		{
			if(!startMove)
			{
				if(stopPos)
				{
                    thisTrans.position = stopPos.position;
				}
				else
				{
					DestroyThis();
				}
			}
			else
			{
				rayTest();
				t += Time.deltaTime;
                // For the first 0.2 seconds of flight the missile keeps its launch heading.
                if (t > 0.2f)
				{
                    if (target != null)
					{
                        // A target that has left layer 8 is dropped, and this frame skips both the
                        // move and the lifetime check.
                        if (target.gameObject.layer != 8)
						{
                            target = null;
                            return;
                        }
                        Ray ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position, target.position - UIManager.UIManagerScript.gameCameraTrans.position);
                        float a = Vector3.Angle(ray.direction, Vector3.down);
                        // Aims at a point 40 units below the camera on the camera ray through the
                        // target, turning toward it at a Lerp rate of 5.5 per second.
                        Vector3 pos = ray.GetPoint(40.0f / (Mathf.Cos(a / 180 * 3.1415926f)));
                        Quaternion angle = Quaternion.LookRotation(pos - thisTrans.position);
                        thisTrans.rotation = Quaternion.Lerp(thisTrans.rotation, angle, Time.deltaTime * 5.5f);
                    }
                    else
					{
                        // With no target it only levels pitch and roll, keeping its yaw.
                        thisTrans.eulerAngles = new Vector3(0, thisTrans.eulerAngles.y, 0);
                    }
                }

                // Fixed flight speed of 20 units per second.
                thisTrans.Translate(Vector3.forward * Time.deltaTime * 20.0f);

				// t grows only while moving and is reset on enable, so the 7 seconds count from
				// movement start.
				if(t > 7.0f)
				{
					DestroyThis();
				}
			}
		}
	}

	private void rayTest()
	{
		if (Physics.Raycast(UIManager.UIManagerScript.gameCameraTrans.position,thisTrans.position - UIManager.UIManagerScript.gameCameraTrans.position,out hit,230,layer))
		{
            hit.transform.SendMessage("ApplyDamage", curDamage);
			ObjectBuffer.DestroyBufferObject(gameObject);
		}
	}

	private void DestroyThis()
	{
		ObjectBuffer.DestroyBufferObject(gameObject);
	}
}
