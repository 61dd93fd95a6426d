/*
 * Enemy bullet that is held at its launcher point stopPos for 2 seconds after being enabled, then
 * faces and chases the player every frame. Destruction first stops emission and the collider, and
 * only 2 seconds later returns the object to the pool. Disabling cancels all three pending
 * invokes.
 */
using UnityEngine;

public class Bullet03 :BulletAttribute
{	
	[HideInInspector]
	public Transform stopPos;

	public ParticleEmitter emitter;

	private bool startMove = false;

	void Start()
	{
		Init();
	}

	/// <summary>
	/// Replaces the base OnEnable, so t is not reset here. It re-arms the emission and collider
	/// that DestroyObj turned off on the previous use.
	/// </summary>
	public override void OnEnable ()
	{
		emitter.emit = true;
		collider.enabled = true;
		startMove = false;
		Invoke("Move", 2.0f);
        Invoke("DestroyObj", destroyTime);
	}

	public override void OnDisable ()
	{
		CancelInvoke("Move");
        CancelInvoke("DestroyObj");
        CancelInvoke("over");
	}

	public override void DestroyObj()
	{
		emitter.emit = false;
		collider.enabled = false;
		// The pooled object is returned 2 seconds later so the emitted particles can fade out
		// first; meanwhile it no longer hurts the player.
		Invoke("over", 2.0f);
	}

	private void over()
	{
		ObjectBuffer.DestroyBufferObject(gameObject);
	}

	private void Move()
	{
		startMove = true;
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
			if(!startMove)
			{
                thisTrans.position = stopPos.position;
			}
			else
			{
                thisTrans.Translate(Vector3.forward * Time.deltaTime * 6.0f, Space.Self);
				if(PCManager.PCManagerScript.pcObj)
				{
                    thisTrans.LookAt(PCManager.PCManagerScript.pcObj.position);
				}
                thisTrans.Translate(Vector3.forward * Time.deltaTime * speed);
			}
		}
	}
}
