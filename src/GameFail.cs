/*
 * Runs the game-over panel. Start mutes the shared UI audio, freezes the game with Time.timeScale
 * 0, locks input through UIManager.isClickButton and plays the opening tweens. Each action records
 * its name in curButton and toggles the tweens, and AnimaFinish then acts on that name: it unlocks
 * input after the opening, revives the player, shows the upgrade panel, or unloads the level
 * through Restart or Return. While the panel is idle, Update counts down a timer that triggers
 * Restart when it expires. OnDestroy releases the input lock and the plane stop and restores the
 * UI volume.
 */
using UnityEngine;
using System.Collections;

public class GameFail : IgnoreTimeScale
{
	/// <summary>
	/// Drops by one each time more than two seconds pass in Update. Starting from 10000, it takes
	/// over 20000 seconds to reach 0.
	/// </summary>
	int timer = 10000;
	public UITweener[] tween;
	public UILabel timerLabel;
	public UILabel goldLabel;
	public UISprite ResurgenceSprite;

	public GameObject leadUpAttPrefab;
	string curButton;
	float t;
	/// <summary>
	/// Set while a revive purchase is pending. It stops the countdown until ResurgenceMessage or
	/// ResurgenceMessage1 reports a non-positive result.
	/// </summary>
	bool pause;
	float thisDeltaTime;
	float addTime;
	/// <summary>
	/// Flipped every 0.3 seconds by AddSpriteFlash.
	/// </summary>
	bool changeSprite = false;
	AsyncOperation async;
	public GameObject plane;
	public GameObject plane1;

	void Start ()
	{
		UIManager.UIManagerScript.audio.volume = 0;
		plane.SetActive(true);
		plane1.SetActive(false);
		PCManager.isplaneStop = true;
		UIManager.isRequireSlow = false;
                GameRun.gamerun.SendMessage("CancleShow", SendMessageOptions.DontRequireReceiver);
		// Immediately overridden below; the game stays frozen until a revive, return or restart
		// restores scaleTime.
		Time.timeScale = UIManager.UIManagerScript.scaleTime;
	
		// Marks the tweens toggled below as the opening, so AnimaFinish unlocks input when they
		// end.
		curButton = "init";
		Time.timeScale = 0;
		UIManager.isClickButton = true;
		for (int i = 0; i < tween.Length; i++) {
			tween [i].Toggle ();
		}
	}

	void AnimaFinish ()
	{
		// curButton is cleared at the end, so a later call with no new action matches no case.
		switch (curButton) {
		case "init":
			UIManager.isClickButton = false;
			if (UIManager.playMusic) {
				audio.Play ();
			}
			break;
		case "Restart":
			StartCoroutine (Restart ());
			break;
		case "Return":
			// If any of the three attributes is not 10, the upgrade panel is shown under uiParent
			// and this panel is destroyed. Only a plane with all three at 10 goes straight back to
			// plane selection.
			if (PCManager.PCManagerScript.pc
			[PCManager.PCManagerScript.currentPC].fireAtt != 10
			    || PCManager.PCManagerScript.pc
			[PCManager.PCManagerScript.currentPC].dodgeAtt != 10
			    || PCManager.PCManagerScript.pc
			[PCManager.PCManagerScript.currentPC].armorAtt != 10) {
				GameObject leadUpAtt = (GameObject)Instantiate (leadUpAttPrefab);
				leadUpAtt.transform.parent = UIManager.UIManagerScript.uiParent;
				leadUpAtt.transform.localScale = Vector3.one;
				leadUpAtt.transform.localPosition = new Vector3 (0, 0, -300);
				Destroy (gameObject);
			} else {
				StartCoroutine(Return ());
			}
			break;
		case "Resurgence":
		Debug.Log("resurgence_AnimaFinish");
			Resurgence(gameObject);
			break;
		}
		curButton = string.Empty;
	}

	void Resurgence (GameObject _gameObject)
	{
		// BossDead is called first when UIManager.bossOver is set.
		if (UIManager.bossOver) {
			UIManager.UIManagerScript.BossDead ();
		}
		// The revive adds one to skill counts 0 and 3 and calls Skill and DestroyBullet on the
		// player. It then returns the state to GameRun with one life and the saved time scale, and
		// SaveData persists the result.
		UIManager.skillNum [0]++;
		UIManager.skillNum [3]++;
		PCManager.PCManagerScript.Skill ();
		PCManager.PCManagerScript.DestroyBullet ();
		UIManager.ChangeAchievement (3);
		Destroy (_gameObject);
		UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
		PCManager.PCManagerScript.pcState = PCManager.PCSTATE.birth;
		PCManager.life = 1;
		Time.timeScale = UIManager.UIManagerScript.scaleTime;
		GameRun.gamerun.SendMessage("ChangeSkillNum1", SendMessageOptions.DontRequireReceiver);
		UIManager.UIManagerScript.SaveData ();
	}

	void ResurgenceMessage (string result)
	{
		// A positive result toggles the tweens closed while curButton still holds "Resurgence", so
		// AnimaFinish performs the revive. Any other result unpauses the countdown and resumes
		// music.
		if (result == "Positive") {
			for (int i = 0; i < tween.Length; i++) {
				tween [i].Toggle ();
			}
			UIManager.isRequireSlow = false;
		} else {
			pause = false;
			if (UIManager.playMusic) {
				audio.Play ();
			}
		}
	}

	void ResurgenceMessage1 (string result)
	{
		// Unlike ResurgenceMessage, a positive result takes no action here.
		if (result == "Positive") {

		} else {
			pause = false;
			if (UIManager.playMusic) {
				audio.Play ();
			}
		}
	}

	void OnDestroy ()
	{
		UIManager.isClickButton = false;
		PCManager.isplaneStop = false;
		UIManager.UIManagerScript.audio.volume = 1;
	}

	void Update ()
	{
		// Escape is ignored while the upgrade panel opened by the Return path exists.
		if (Input.GetKeyDown (KeyCode.Escape) && GameObject.Find("LeadUpAtt(Clone)")==null) {
			ButtonMessage ("Return");
		}

		// Time.timeScale is 0 while this panel is up, so the countdown and the flash use the delta
		// from UpdateRealTimeDelta instead of scaled time.
		thisDeltaTime = UpdateRealTimeDelta ();
		AddSpriteFlash ();
		if (!UIManager.isClickButton && !pause) {
			t = t + thisDeltaTime;
			// Any time beyond 2 is discarded on reset; a frame that brings t to 2.05 starts the
			// next tick from 0.
			if (t > 2) {
				t = 0;
				timer--;
				timerLabel.text = timer.ToString ();
				// Expiry reuses the tween-close path of a button press, with curButton set to
				// "Restart" so AnimaFinish starts the Restart coroutine.
				if (timer <= 0) {
					curButton = "Restart";
					for (int i = 0; i < tween.Length; i++) {
						tween [i].Toggle ();
					}
					UIManager.isClickButton = true;
				}
			}
		}
	}

	void AddSpriteFlash ()
	{
		addTime = addTime + thisDeltaTime;
		if (addTime > 0.3f) {
			addTime = 0;
			changeSprite = !changeSprite;
		}
	}

	void ButtonMessage (string name)
	{
		print (name);
		if (UIManager.isClickButton)
			return;
		curButton = name;
		switch (name) {
		case "Return":
			// State is set before the closing tweens so AnimaFinish runs under "Return"; the lock
			// keeps a second press from reversing them.
			PCManager.PCManagerScript.pcState = PCManager.PCSTATE.birth;
			UIManager.isClickButton = true;
			for (int i = 0; i < tween.Length; i++) {
				tween [i].Toggle ();
			}
			break;
		case "Resurgence":
		Debug.Log("resurgence_Button");
			// The purchase starts only when activateTip is 0, and pause stops the countdown while
			// the result is awaited.
			if (UIManager.activateTip == 0) {
				MMSDK.Buy (10, gameObject);
				pause = true;
			}
			break;
		// "Buy" and "Return1" both skip the tweens and the attribute check and unload straight
		// away.
		case "Buy":
			Debug.Log ("DBG : buy");
			StartCoroutine(Return ());
			break;
		case "Return1":
			Debug.Log ("DBG : return1");
			StartCoroutine(Return ());
			break;
		}
	}

	IEnumerator Restart ()
	{
		// Loads the scene named "Null" and waits for it. The GameRun UI and this panel are
		// destroyed only after loading completes.
		async = Application.LoadLevelAsync("Null");
		yield return async;
		Destroy (UIManager.UIManagerScript.uiParent.FindChild ("GameRun(Clone)").gameObject);
		Destroy (gameObject);
		// Unlike Return, Restart also reactivates the menu animation object and puts its camera
		// back at a fixed pose before showing plane selection.
		UIManager.uiAnimaObj.SetActiveRecursively (true);
		Transform tra = GameObject.FindGameObjectWithTag ("uiAnimaCameraTag").transform;
		tra.position = new Vector3 (-342.4666f, -303.0403f, -1037.841f);
		tra.rotation = Quaternion.Euler (334.1082f, 9.640488f, 4.180994f);
		UIManager.UIManagerScript.UpdateMenu (UIManager.UISTATE.SelectPlane);
		// Restoring the time scale last lifts the freeze set in Start.
		Time.timeScale = UIManager.UIManagerScript.scaleTime;
	}

	IEnumerator Return ()
	{
		async = Application.LoadLevelAsync("Null");
		yield return async;
		Destroy (UIManager.UIManagerScript.uiParent.FindChild ("GameRun(Clone)").gameObject);
		Destroy (gameObject);
		UIManager.UIManagerScript.UpdateMenu (UIManager.UISTATE.SelectPlane);
		Time.timeScale = UIManager.UIManagerScript.scaleTime;
	}
}
