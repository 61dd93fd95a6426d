/*
 * Player bullet that flies forward at speed and hits by a ray from the camera through itself
 * rather than by collider. It is pooled, and once a second it checks whether it has left the
 * screen.
 */
using UnityEngine;

public class PCBullet01 :MonoBehaviour
{
	public float speed;
	
	public int damage;

	private int curDamage;

	protected Transform thisTrans;

	private Vector3 pos;

	private RaycastHit hit;

	private LayerMask layer;
	
	void Start()
	{
        thisTrans = transform;
		layer = 1 << LayerMask.NameToLayer("Enemy");
		// Damage scales with fireAtt in tenths, then drops by gameFacilityValue + 1, with a floor
		// of 1. For example, damage 10, fireAtt 5 and gameFacilityValue 2 give 15 - 3 = 12. This
		// runs only in Start.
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
		InvokeRepeating("OutScreen", 1.0f, 1.0f);
	}
	
	void OnDisable()
	{
		CancelInvoke("OutScreen");
	}

	private void OutScreen()
	{
		pos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTrans.position);
		// Leaving the bottom, the sides or the top fifth of the screen returns the bullet to the
		// pool.
		if(pos.y >= Screen.height * 0.8f || pos.y < 0 || pos.x < 0 || pos.x > Screen.width)
		{
			ObjectBuffer.DestroyBufferObject(gameObject);
		}
	}
	
	void Update()
	{
        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)
		{
            thisTrans.Translate(Vector3.forward * Time.deltaTime * speed);
			rayTest();
		}
	}

	private void rayTest()
	{
		if (Physics.Raycast(UIManager.UIManagerScript.gameCameraTrans.position,thisTrans.position - UIManager.UIManagerScript.gameCameraTrans.position,out hit,230,layer))
		{
			hit.transform.SendMessage("ApplyDamage",curDamage);
			ObjectBuffer.DestroyBufferObject(gameObject);
		}
	}
}
