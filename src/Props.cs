/*
 * Drives a collectible pickup whose behaviour depends on type. Each frame of play it animates the
 * pickup's parts and, once the player has touched it, pulls it toward the player. On collection it
 * applies the reward, shows a text effect and returns the object to the ObjectBuffer pool. Type 7
 * is instead launched with a physics velocity and homes in after one second. Height is capped at
 * y=70 in every branch.
 */
using UnityEngine;

public class Props : MonoBehaviour {
	//吃到道具的掉落的血量，0:小  1：大
	public Transform textEffect;
	public MeshRenderer[] fireRender;
	/// <summary>
	/// 0 and 1 heal 30 and 70, 2 switches fire type, 3 calls FireUp, 4 and 5 add a wingman, and 6
	/// and 7 add 10 gold.
	/// </summary>
	public int type;
	public Transform[] props;
	public AudioClip Audio;
	
	private bool startMove = false;
	private Transform thisTransform;
	private float timeStart;
	private bool isFirst = true;
	/// <summary>
	/// Index of the fireRender entry currently shown by a type-2 pickup.
	/// </summary>
	private int fireIndex = 1;
	void Start () {
		thisTransform = transform;
		
		if (type == 2) {
			fireRender[0].enabled =true;
		}
		
		// Type 7 gets its launch velocity here only if the player exists at Start; otherwise
		// Update calls Launch on the first running frame.
		if(type == 7 && PCManager.PCManagerScript.pcObj)
		{
			isFirst = false;
			
			transform.Rotate(transform.up,Random.Range(0,360));		
			
			rigidbody.velocity =  transform.forward*Random.Range(3.5f,6.1f) + transform.up*25 + (PCManager.PCManagerScript.pcObj.position + Vector3.forward*10 - thisTransform.position).normalized*30;;
		}
	}
	
	/// <summary>
	/// Spins the pickup to a random heading, then sets a velocity made of 3.5 to 6.1 forward, 25
	/// up, and 30 toward a point 10 units ahead of the player on world z.
	/// </summary>
	public void Launch(){
		isFirst = false;
		
		transform.Rotate(transform.up,Random.Range(0,360));		
		
		rigidbody.velocity =  transform.forward*Random.Range(3.5f,6.1f) + transform.up*25 +
			(PCManager.PCManagerScript.pcObj.position + Vector3.forward*10 - thisTransform.position).normalized*30;;
	
	}

	void Update () {
		
		
		// Outside GameRun, nothing moves, homes or gets collected.
		if(UIManager.UIManagerScript.uiState!=UIManager.UISTATE.GameRun)return;
		
		// Covers a type-7 pickup that had no player at Start, or one reused from the pool after
		// collection reset isFirst.
		if(type == 7 && isFirst && PCManager.PCManagerScript.pcObj){
			Launch();
		}
		
		
		if(type == 7)
			timeStart += Time.deltaTime;
	
		if(type == 6){
			PropMove2();
		}else if(type == 7){
			PropMove7();
		}else if(type == 2){
			PropMove3();
		}else{
			PropMove1();
		}
		
		// Once touched by the player, other types move at 10 units per second toward the player
		// and are collected within 2 units.
		if(startMove && PCManager.PCManagerScript.pcObj != null && type != 7){
			thisTransform.Translate((PCManager.PCManagerScript.pcObj.position - thisTransform.position).normalized * Time.deltaTime*10);
			if(transform.position.y > 70){
				transform.position = new Vector3(transform.position.x,70,transform.position.z);
			}
			
			if(Vector3.Distance(PCManager.PCManagerScript.pcObj.position, thisTransform.position) <2){
				DestroyThis();
			}
			
		}
		
		
		if(type == 7 && PCManager.PCManagerScript.pcObj!= null){
			
			// During the first second, the launched coin flies freely, but it is stopped and held
			// at y=70 if it rises above it.
			if(timeStart < 1){
				if(transform.position.y > 70){
					transform.rigidbody.velocity = Vector3.zero;
					transform.position = new Vector3(transform.position.x,70,transform.position.z);
				}
			}else{
				
				if(transform.position.y > 70){
					transform.position = new Vector3(transform.position.x,70,transform.position.z);
				}
				
				// Lerping by 10/d*deltaTime moves the coin about 10 units per second toward a
				// point one unit ahead of the player. For example, d=20 and deltaTime=0.02 gives
				// t=0.01, or 0.2 units that frame. It is collected within 3 units.
				float d = Vector3.Distance(thisTransform.position, PCManager.PCManagerScript.pcObj.position+PCManager.PCManagerScript.pcObj.forward);
				
				thisTransform.position=Vector3.Lerp(thisTransform.position, PCManager.PCManagerScript.pcObj.position+PCManager.PCManagerScript.pcObj.forward, 10/d*Time.deltaTime);
				if(Vector3.Distance(PCManager.PCManagerScript.pcObj.position, thisTransform.position) <3){
					DestroyThis();
				}
				
			}
			
			
			
		}else{
			if(transform.position.y > 70){
				transform.position = new Vector3(transform.position.x,70,transform.position.z);
			}
		}
		
	}
	
	private float pulseScale;

	void PropMove1(){
		// PingPong of Time.time*2 over length 2 grows the scale from 0 to 2 in one second and
		// shrinks it back in the next.
		pulseScale = Mathf.PingPong(Time.time*2, 2);
		props[0].localScale = new Vector3(pulseScale,1,pulseScale);
		
		props[1].Rotate(Vector3.forward * Time.deltaTime*150);
		props[2].Rotate(Vector3.right * Time.deltaTime*150);
		props[3].Rotate(Vector3.up * Time.deltaTime*150);
		props[4].Rotate(Vector3.forward * Time.deltaTime*-150);
	}
	
	
	void PropMove2(){
		props[0].Rotate(Vector3.forward * Time.deltaTime * -150);
	}
	
	
	void PropMove7(){
		props[0].Rotate(Vector3.forward * Time.deltaTime*-150);
	}
	
	
	
	
	float t = 0;
	/// <summary>
	/// Every 4 seconds, advances the shown fire renderer, skips the player's current fire type and
	/// wraps past 2. Example: with the player on type 1, the display alternates 2, 0, 2, and so on.
	/// </summary>
	void PropMove3(){		
		props[0].Rotate(Vector3.forward * Time.deltaTime*150);
		props[1].Rotate(Vector3.right * Time.deltaTime*150);
		props[2].Rotate(Vector3.up * Time.deltaTime*150);
		
		t += Time.deltaTime;
		if(t > 4){
			t = 0;
			fireIndex++;
			if(fireIndex == PCManager.PCManagerScript.GetFireType()){
				fireIndex++;
			}
			
			print("sadasd  : "+fireIndex);
			
			if(fireIndex >= 3){
				fireIndex = PCManager.PCManagerScript.GetFireType() == 0 ? 1 : 0;
			}
			
			for (int i = 0; i < fireRender.Length; i++) {
				
				if(i == fireIndex){
					fireRender[i].enabled = true;
				}else{
					fireRender[i].enabled = false;
				}
				
			}
		}
		
	}
	
	/// <summary>
	/// Projects the pickup through the game camera to screen space and back through the UI camera,
	/// then spawns the text effect there at z=0 under the effects parent.
	/// </summary>
	void ScreenPos(){
		Vector3 pos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);
		Vector3 posT = UIManager.UIManagerScript.uiCamera.ScreenToWorldPoint(pos);
		Transform effectT = Object.Instantiate(textEffect) as Transform;
		effectT.parent = UIManager.UIManagerScript.texEffectsParent;
		effectT.position = new Vector3(posT.x,posT.y,0);
	}
	
	/// <summary>
	/// Applies the reward for this type, spawns the text effect, plays the pickup sound and returns
	/// the object to the pool.
	/// </summary>
	void DestroyThis(){
		switch(type){
		case 0:
			PCManager.AddBlood(30);
			break;
		case 1:
			PCManager.AddBlood(70);
			break;
		case 2:

			// The new fire type is the player's current type plus one, wrapping 2 to 0. It does
			// not depend on which renderer was on display.
			fireIndex = PCManager.PCManagerScript.GetFireType()+1;
			
			if(fireIndex >= 3){
				fireIndex = 0;
			}
			PCManager.PCManagerScript.SetType(fireIndex);
			
			Debug.Log("22222222 : "+fireIndex);
			
			break;
		case 3:
			PCManager.PCManagerScript.FireUp();
			break;
		case 4:
			PCManager.PCManagerScript.Wingman01(0);
			break;
		case 5:
			PCManager.PCManagerScript.Wingman01(1);
			break;
		case 6://金币
			UIManager.AddGold(10);
			if(UIManager.playMusic){
				NGUITools.PlaySound(UIManager.UIManagerScript.jinbi,1,1);
			}
			break;
			
		case 7:
			UIManager.AddGold(10);
			// Clearing the launch state lets the pooled coin launch and home again when it is
			// reused.
			timeStart = 0;
			isFirst = true;
			if(UIManager.playMusic){
				NGUITools.PlaySound(UIManager.UIManagerScript.jinbi,1,1);
			}
			break;
		}
		ScreenPos();
		
		// Types 6 and 7 have already played the coin sound above.
		if(type!= 6 && type!= 7 && Audio){
			UIManager.PlaySound(Audio,0.6f);
		}

		// Cleared before pooling, so a reused pickup waits for a new player touch before homing.
		startMove = false;
		ObjectBuffer.DestroyBufferObject(gameObject);
	}
	
	/// <summary>
	/// Only the first PCTag contact matters; once homing has started, further contacts change
	/// nothing.
	/// </summary>
	public void OnTriggerEnter(Collider other){
		if(other.tag =="PCTag" && !startMove){
			startMove = true;
		}
	}
	
}
