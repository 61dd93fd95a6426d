/*
 * Runs the level-complete screen. Start records the gold earned, stops the plane, freezes time,
 * plays the intro tweens, then unlocks the next level and saves. Each frame, Update counts the
 * displayed score up and ChangeEnemy counts the per-type enemy tallies up in real time.
 * ButtonMessage stores the clicked name, locks input and reverses the tweens. When the tween ends,
 * AnimaFinish acts on that name and starts a coroutine that loads the "Null" scene and rebuilds
 * the menu. OnDestroy restores time scale, plane movement and the menu audio volume.
 */
using UnityEngine;
using System.Collections;

public class GameWin :IgnoreTimeScale {


	public UILabel curLevelGetGolds;
	private string curButton;
	public UITweener[] tween;
	public UILabel scoreLabel;
	public UILabel goldLabel;
	public  UISprite[] enemySprite;
	public UISprite[] xSprite;
	public UILabel[] enemeLabel;
	public  AudioClip musicBlack;
	private int dynamicScore;
	/// <summary>
	/// Displayed tallies for six enemy types, stepped toward UIManager.enemyNum; ChangeEnemy
	/// indexes six slots, so both arrays need at least six entries.
	/// </summary>
	private int[] curEnemyNum = new int[6];

	const float interval  = 0.05f;
	float t;
	private AsyncOperation async;

	void Start()
	{
        UIManager.UIManagerScript.gameObject.GetComponent<AudioSource>().audio.volume = 0f;
        if (UIManager.curLevelID == 0)
        {
            UIManager.ChangeAchievement(0);
        }
        UIManager.GameWinGolds = UIManager.golds;
        // Gold earned this level is current gold minus gold at level start, e.g. 350 - 200 shows
        // 150.
        curLevelGetGolds.text = (UIManager.GameWinGolds - UIManager.GameStartGolds).ToString();
        PCManager.isplaneStop = true;
        GameRun.gamerun.SendMessage("CancleShow", SendMessageOptions.DontRequireReceiver);
        Time.timeScale = UIManager.UIManagerScript.scaleTime;
        if (UIManager.curLevelID >= 7)
            UIManager.gameFacilityValue++;
        scoreLabel.text = UIManager.score.ToString();
        goldLabel.text = "c" + UIManager.golds;
        curButton = "init";
        Time.timeScale = 0;
		// The lock stays on until the intro tween ends and AnimaFinish handles "init", so
		// ChangeEnemy and the buttons wait for it.
		UIManager.isClickButton = true;
		for ( int i=0; i<tween.Length; i++)
			tween[i].Toggle();
		// curLevelID is raised before it indexes levelUnlock, so the level after the finished one
		// is unlocked; levelUnlock needs room for that index.
		UIManager.curLevelID++;
		UIManager.levelUnlock[UIManager.curLevelID] = 1;
		UIManager.UIManagerScript.SaveData();
	}
	
	void Update ()
	{
		if( Input.GetKeyDown(KeyCode.Escape) ){
			if(UIManager.isGuideFinished ==1)
				ButtonMessage("Return");
		}
        // The score climbs 91 per frame and is clamped once it is reached or passed, e.g. target
        // 200 shows 0, 91, 182, 273 for one frame, then 200.
        if (dynamicScore < UIManager.score)
        {
            dynamicScore += 91;
        }
        else
        {
            dynamicScore = UIManager.score;
        }
        scoreLabel.text = dynamicScore.ToString();
        goldLabel.text = "c" + UIManager.golds;
        ChangeEnemy();
    }
		
	void ChangeEnemy(){
		if(UIManager.isClickButton == false){
			// Unscaled time is used because timeScale is 0 here; at 60 fps each frame adds about
			// 0.13, which exceeds 0.05, so each tally rises by one per frame.
			t += UpdateRealTimeDelta() * 8f;
			if (t > interval)
			{
				t = 0f;
				for (int i=0 ; i<6 ; i++)
				{
					if(curEnemyNum[i] < UIManager.enemyNum[i])
						curEnemyNum[i] ++;
				}
			}
			for (int i=0; i<enemeLabel.Length; i++)
				enemeLabel[i].text = "[4cca00]" + curEnemyNum[i];
			
			for (int i=0 ; i<6 ; i++)
			{
				if(curEnemyNum[i] < UIManager.enemyNum[i] ){
					return;
				}
			}			
		}		
	}
		
	void AnimaFinish(){
		
		// curButton is cleared afterwards, so a tween ending without a new click does nothing.
		switch(curButton){
			
		case "init":
			if(UIManager.playMusic)
				audio.Play();
			UIManager.isClickButton = false;
			break;
		case "Return":
			StartCoroutine(Return());
			break;
		case "Next":
			StartCoroutine(Load());
			break;			
		}
		curButton = "";
	}
	
	void OnDestroy(){
		Time.timeScale = 1.5f;
		UIManager.isClickButton = false;
		PCManager.isplaneStop =false;
		UIManager.UIManagerScript.gameObject.GetComponent<AudioSource>().audio.volume =1f;
	}

	IEnumerator Load(){
		async = Application.LoadLevelAsync("Null");
		yield return async;
		// Destroy takes effect at the end of the frame, so the UpdateMenu calls after it still
		// run.
		Destroy(UIManager.UIManagerScript.uiParent.FindChild("GameRun(Clone)").gameObject);
		Destroy( gameObject);	
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectLevels);
	}
	
	IEnumerator Return(){
		async = Application.LoadLevelAsync("Null");
		yield return async;
		Destroy(UIManager.UIManagerScript.uiParent.FindChild("GameRun(Clone)").gameObject);
		Destroy( gameObject);	
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.WaitStart);
	}
	
	void ButtonMessage(string name){
		if(UIManager.isClickButton)
		return;
		curButton = name;
		UIManager.isClickButton = true;
		switch(name){		
		case "Return":
			audio.Stop();
			for ( int i=0; i<tween.Length; i++)
				tween[i].Toggle();
			break;
		case "Next":
			audio.Stop();
			for ( int i=0; i<tween.Length; i++)
				tween[i].Toggle();
			break;
		}	
	
	}
	
}
