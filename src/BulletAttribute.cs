/*
 * Base for enemy bullets: it holds speed, damage and lifetime, schedules DestroyObj destroyTime
 * seconds after each enable and cancels it on disable. On touching an object tagged PCTag, it
 * damages the player and destroys itself.
 */
using UnityEngine;

public class BulletAttribute : MonoBehaviour
{
	public float speed;
	
	public int damage;
	
	public float destroyTime;
	
	protected float t;
	
	public GameObject destroyParticle;
	
	protected Transform thisTrans;

	public void Init()
	{
        thisTrans = transform;
	}

	public virtual void OnEnable ()
	{
		t = 0;
        Invoke("DestroyObj", destroyTime);
	}
	
	public virtual void OnDisable ()
	{
        CancelInvoke("DestroyObj");
	}

	public virtual void DestroyObj()
	{
		ObjectBuffer.DestroyBufferObject(gameObject);
		if(destroyParticle)
		{
			Instantiate(destroyParticle, thisTrans.position, thisTrans.rotation);
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if(other.tag == "PCTag")
		{
			PCManager.PCManagerScript.PCApplyDamage(damage);
			DestroyObj();
		}
	}
}
