using UnityEngine;

/// <summary>
/// Root of the first scene, kept across level loads: opens the menus, holds the state the screens
/// share and keeps it in PlayerPrefs.
/// </summary>
public class UIManager : MonoBehaviour {

	public enum UISTATE {
		WaitStart,
		MainMenu,
		SelectPlane,
		SelectLevels,
		GameShop,
		Billing,
		GameSetting,
		GameAchievement,
		About,
		Help,
		GameRun,
		GamePause,
		GameWin,
		GameFail,
		Guide
	}

	public static UIManager UIManagerScript;

	/// <summary>
	/// One menu prefab per UISTATE, in the enum's order.
	/// </summary>
	public UIMenu[] currentMenu;
	public Transform uiParent;
	public Camera uiCamera;
	public Transform texEffectsParent;
	public Transform unlockLevels;
	public AudioClip Tap;
	public AudioClip jinbi;
	public AudioClip[] zidans;
	public AudioClip[] musics;
	public float scaleTime = 1.5f;

	[HideInInspector]
	public UISTATE uiState, preUIState, mainUIState;
	[HideInInspector]
	public GuideType currentGuiType;
	// Found in each level by Init.
	[HideInInspector]
	public Camera gameCamera;
	[HideInInspector]
	public Transform gameCameraTrans, npcTanks, npcPlanes;
	[HideInInspector]
	public Control controlScript;

	public static bool isClickButton;
	public static bool playMusic = true;
	public static bool stopMove;
	public static bool isGuidePlaneMove = true;
	public static bool isRequireSlow;
	public static bool bossOver;
	public static int isGuideFinished;
	public static int activateTip;
	public static int BillingState;
	public static int packageStates;
	public static int skillPropType;
	public static int buyGiftFinished;
	public static int ActiveLevel2;
	public static int openAllLevels;
	public static int curLevelID;
	public static int golds;
	public static int diamond;
	public static int score;
	public static int gameFacilityValue;
	public static int GameWinGolds;
	public static int GameStartGolds;
	public static int ScreenNpcNum;
	public static int giftTime;
	public static int getGiftIndex;
	public static string UIFocus = "";
	public static string UIFocus1 = "";
	public static int[] skillNum;
	public static int[] planeUnlock;
	public static int[] levelUnlock;
	public static int[] GameAchievement;
	public static int[] getGiftTime;
	public static int[] getGiftCoins;
	public static int[] enemyNum = new int[6];
	public static Transform[] npcBoss = new Transform[0];
	public static GameObject uiAnimaObj;
	public static Transform pcPosition;
	public static Vector3 planeXY;

	private float giftClock;

	void Awake () {
		UIManagerScript = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Reads the saved game back, a new player getting the defaults, and opens the title screen.
	/// </summary>
	void Start () {
		golds = PlayerPrefs.GetInt("golds");
		diamond = PlayerPrefs.GetInt("diamond");
		isGuideFinished = PlayerPrefs.GetInt("isGuideFinished");
		playMusic = PlayerPrefs.GetInt("playMusic", 1) == 1;
		ActiveLevel2 = PlayerPrefs.GetInt("ActiveLevel2");
		openAllLevels = PlayerPrefs.GetInt("openAllLevels");
		buyGiftFinished = PlayerPrefs.GetInt("buyGiftFinished");
		giftTime = PlayerPrefs.GetInt("giftTime", 300);
		getGiftIndex = PlayerPrefs.GetInt("getGiftIndex");
		getGiftTime = Load("getGiftTime", 600, 1800, 3600);
		getGiftCoins = Load("getGiftCoins", 200, 500, 1000);
		skillNum = Load("skillNum", 0, 0, 0, 0, 0);
		planeUnlock = Load("planeUnlock", 1, 0, 0, 0);
		levelUnlock = Load("levelUnlock", 1, 0, 0, 0, 0, 0, 0, 0, 0, 0);
		GameAchievement = Load("GameAchievement", 0, 0, 0, 0, 0, 0, 0, 0);
		PlaneData[] pc = PCManager.PCManagerScript.pc;
		for(int i = 0; i < pc.Length; i++){
			pc[i].fireAtt = PlayerPrefs.GetInt("fireAtt" + i, pc[i].fireAtt);
			pc[i].dodgeAtt = PlayerPrefs.GetInt("dodgeAtt" + i, pc[i].dodgeAtt);
			pc[i].armorAtt = PlayerPrefs.GetInt("armorAtt" + i, pc[i].armorAtt);
		}
		UpdateMenu(UISTATE.WaitStart);
	}

	void Update () {
		// The timed gift counts real seconds, whatever the game speed.
		if(Time.realtimeSinceStartup - giftClock >= 1){
			giftClock += 1;
			if(giftTime > 0)
				giftTime--;
		}
	}

	static int[] Load (string key, params int[] value) {
		for(int i = 0; i < value.Length; i++)
			value[i] = PlayerPrefs.GetInt(key + i, value[i]);
		return value;
	}

	static void Save (string key, int[] value) {
		for(int i = 0; i < value.Length; i++)
			PlayerPrefs.SetInt(key + i, value[i]);
	}

	public void SaveData () {
		PlayerPrefs.SetInt("golds", golds);
		PlayerPrefs.SetInt("diamond", diamond);
		PlayerPrefs.SetInt("isGuideFinished", isGuideFinished);
		PlayerPrefs.SetInt("playMusic", playMusic ? 1 : 0);
		PlayerPrefs.SetInt("ActiveLevel2", ActiveLevel2);
		PlayerPrefs.SetInt("openAllLevels", openAllLevels);
		PlayerPrefs.SetInt("buyGiftFinished", buyGiftFinished);
		PlayerPrefs.SetInt("giftTime", giftTime);
		PlayerPrefs.SetInt("getGiftIndex", getGiftIndex);
		Save("getGiftTime", getGiftTime);
		Save("getGiftCoins", getGiftCoins);
		Save("skillNum", skillNum);
		Save("planeUnlock", planeUnlock);
		Save("levelUnlock", levelUnlock);
		Save("GameAchievement", GameAchievement);
		PlaneData[] pc = PCManager.PCManagerScript.pc;
		for(int i = 0; i < pc.Length; i++){
			PlayerPrefs.SetInt("fireAtt" + i, pc[i].fireAtt);
			PlayerPrefs.SetInt("dodgeAtt" + i, pc[i].dodgeAtt);
			PlayerPrefs.SetInt("armorAtt" + i, pc[i].armorAtt);
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Opens the state's menu over what is shown; the screens destroy themselves when they move on.
	/// </summary>
	public void UpdateMenu (UISTATE state) {
		preUIState = uiState;
		uiState = state;
		currentMenu[(int)state].menu = AddUI(currentMenu[(int)state].obj);
	}

	Transform AddUI (Transform prefab) {
		Transform obj = Instantiate(prefab) as Transform;
		obj.parent = uiParent;
		obj.localPosition = prefab.localPosition;
		obj.localScale = prefab.localScale;
		return obj;
	}

	public void InsUnlockLevels () {
		AddUI(unlockLevels);
	}

	/// <summary>
	/// i selects the clip (0 the menus, 1 to 3 the levels); -1 only applies playMusic to what plays.
	/// </summary>
	public void PlayMusic (int i) {
		if(i >= 0 && audio.clip != musics[i]){
			audio.clip = musics[i];
			audio.Stop();
		}
		if(!playMusic){
			audio.Stop();
		}else if(!audio.isPlaying){
			audio.Play();
		}
	}

	public static void PlaySound (AudioClip clip, float volume) {
		NGUITools.PlaySound(clip, volume);
	}

	/// <summary>
	/// Readies the level that has just loaded: its camera rig and enemy parents, the game speed, the
	/// level's tally and the player's plane, which is made only once per level.
	/// </summary>
	public void Init () {
		controlScript = GameObject.Find("Control").GetComponent<Control>();
		gameCamera = Camera.main;
		gameCameraTrans = gameCamera.transform;
		npcTanks = GameObject.Find("npcTanks").transform;
		npcPlanes = GameObject.Find("npcPlanes").transform;
		Time.timeScale = scaleTime;
		score = 0;
		enemyNum = new int[6];
		bossOver = false;
		PCManager pcManager = PCManager.PCManagerScript;
		if(!pcManager.pcObj){
			Transform plane = pcManager.pc[pcManager.currentPC].obj;
			pcManager.pcObj = Instantiate(plane) as Transform;
			pcManager.pcObj.parent = controlScript.transform;
			pcManager.pcObj.localPosition = plane.localPosition;
			pcManager.pcState = PCManager.PCSTATE.birth;
			PCManager.blood = 100;
		}
	}

	public void BossDead () {
		UpdateMenu(UISTATE.GameWin);
	}

	public void QuitGame () {
		Application.Quit();
	}

	public static void AddGold (int num) {
		golds += num;
	}

	public static bool LessGold (int num) {
		if(golds < num)
			return false;
		golds -= num;
		return true;
	}

	public static bool LessDiamond (int num) {
		if(diamond < num)
			return false;
		diamond -= num;
		return true;
	}

	/// <summary>
	/// The callers save afterwards.
	/// </summary>
	public static void ChangeAchievement (int i) {
		GameAchievement[i] = 1;
	}
}
