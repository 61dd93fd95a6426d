using UnityEngine;

/// <summary>
/// One plane's prefab and upgrade record. Attributes run from 0 to 10. Damonds[5 - gap] is the
/// diamond price of the next level while gap levels are missing, and attUpCoins[gap - 2] its coin
/// price, Damonds[5 - gap] × 1000.
/// </summary>
[System.Serializable]
public class PlaneData {
	public Transform obj;
	public int fireAtt = 5;
	public int fireAttFull = 10;
	public int dodgeAtt = 5;
	public int dodgeAttFull = 10;
	public int armorAtt = 5;
	public int armorAttFull = 10;
	public float[] Damonds;
	public int[] attUpCoins;
	// 0 M, 1 L, 2 A
	public int fireType;
	public int fireLevel;
}

/// <summary>
/// The player: the plane records, the plane in play with its weapons, its blood and lives.
/// </summary>
public class PCManager : MonoBehaviour {

	public enum PCSTATE {
		birth,
		initShoot,
		shoot,
		invincible,
		death,
		deathWait
	}

	public static PCManager PCManagerScript;
	public static int blood = 100;
	public static int life = 1;
	public static bool destroyNpcBullet;
	public static bool pcSkill;
	public static bool isplaneStop;

	public PlaneData[] pc = {
		new PlaneData { Damonds = new float[] {1, 2, 3, 4, 8}, attUpCoins = new int[] {4000, 3000, 2000, 1000} },
		new PlaneData { Damonds = new float[] {4, 6, 8, 10, 30}, attUpCoins = new int[] {10000, 8000, 6000, 4000} },
		new PlaneData { Damonds = new float[] {5, 10, 15, 20, 40}, attUpCoins = new int[] {20000, 15000, 10000, 5000} },
		new PlaneData { Damonds = new float[] {10, 15, 20, 30, 70}, attUpCoins = new int[] {30000, 20000, 15000, 10000} }
	};
	public Transform[] wingman;
	public GameObject skill;
	public int currentPC;
	[HideInInspector]
	public Transform pcObj;
	[HideInInspector]
	public PCSTATE pcState;

	void Awake () {
		PCManagerScript = this;
	}

	/// <summary>
	/// A plane that is born gets full blood, then shooting starts at the normal game speed.
	/// </summary>
	void Update () {
		if(UIManager.UIManagerScript.uiState != UIManager.UISTATE.GameRun || !pcObj)
			return;
		switch(pcState){
		case PCSTATE.birth:
			blood = 100;
			pcState = PCSTATE.initShoot;
			break;
		case PCSTATE.initShoot:
			Time.timeScale = UIManager.UIManagerScript.scaleTime;
			pcState = PCSTATE.shoot;
			break;
		}
	}

	/// <summary>
	/// The plane's children 0, 1 and 2 hold the weapons of fire types M, L and A, one child per fire
	/// level; only the Flower of the current type and level is enabled.
	/// </summary>
	void ChangeFire () {
		for(int i = 0; i < 3; i++){
			for(int j = 0; j < 4; j++){
				pcObj.GetChild(i).GetChild(j).GetComponent<FlowerAttribute>().enabled = i == pc[currentPC].fireType && j == pc[currentPC].fireLevel;
			}
		}
	}

	public void SetFire (int level) {
		pc[currentPC].fireLevel = level;
		ChangeFire();
	}

	public int GetFireAtt () {
		return pc[currentPC].fireAtt;
	}

	public void SetType (int type) {
		pc[currentPC].fireType = type;
		ChangeFire();
	}

	public int GetFireType () {
		return pc[currentPC].fireType;
	}

	public void FireUp () {
		if(pc[currentPC].fireLevel < 3)
			SetFire(pc[currentPC].fireLevel + 1);
	}

	public void FireDown () {
		if(pc[currentPC].fireLevel > 0)
			SetFire(pc[currentPC].fireLevel - 1);
	}

	public void TypeUp () {
		if(pc[currentPC].fireType < 2)
			SetType(pc[currentPC].fireType + 1);
	}

	public void TypeDown () {
		if(pc[currentPC].fireType > 0)
			SetType(pc[currentPC].fireType - 1);
	}

	public void ChangeType () {
		SetType((pc[currentPC].fireType + 1) % 3);
	}

	/// <summary>
	/// A bought wingman comes with full fire.
	/// </summary>
	public void BuyFire () {
		SetFire(3);
	}

	/// <summary>
	/// The wingman flies beside the plane; its PlaneCtrl is disabled, so its weapons sound quieter.
	/// </summary>
	public void Wingman01 (int i) {
		Transform obj = Instantiate(wingman[i]) as Transform;
		obj.parent = pcObj;
		obj.localPosition = wingman[i].localPosition;
	}

	/// <summary>
	/// The bomb: its effect (Skill02) and every enemy bullet cleared.
	/// </summary>
	public void Skill () {
		if(skill)
			Destroy(Instantiate(skill), 3f);
		DestroyBullet();
	}

	/// <summary>
	/// Enemy bullets return to the pool while destroyNpcBullet is raised.
	/// </summary>
	public void DestroyBullet () {
		destroyNpcBullet = true;
		Invoke("BulletBack", 0.5f);
	}

	void BulletBack () {
		destroyNpcBullet = false;
	}

	/// <summary>
	/// Only a shooting plane is hurt. At 0 blood a life is lost; with none left the game-over screen
	/// opens and the plane waits there.
	/// </summary>
	public void PCApplyDamage (int damage) {
		if(pcState != PCSTATE.shoot)
			return;
		blood -= damage;
		if(blood > 0)
			return;
		blood = 0;
		life--;
		if(life > 0){
			pcState = PCSTATE.birth;
		}else{
			pcState = PCSTATE.deathWait;
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameFail);
		}
	}

	public static void AddBlood (int num) {
		blood = Mathf.Min(blood + num, 100);
	}
}
