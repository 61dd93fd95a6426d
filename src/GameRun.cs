/*
 * Runs the in-game HUD and the first-level tutorial around the player's plane. Awake registers the
 * instance in the static gamerun and locks the stop-menu colliders. Start copies the shared static
 * state of UIManager and PCManager (lives, health, gold, score, diamonds, skill stock, fire level)
 * into labels and cached fields. Update then polls that state every frame and redraws only what
 * changed, advances the tip banner, cooldown overlays and health animation, and opens tutorial
 * steps as the Control object moves forward in z. Button presses arrive as name strings in
 * ButtonMessage, which drops them according to guide state before it uses skills, switches
 * weapons, pauses or opens billing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameRun : MonoBehaviour
{
    /// <summary>
    /// Sprite names indexed by the current plane's fireType, so fireType must stay within 0..2.
    /// </summary>
    private string[] fireName = { "M", "L", "A" };
    /// <summary>
    /// Starts at -1, which no fireType matches, so the first ChangeFireType call always sets the
    /// sprite.
    /// </summary>
    private int preFireName = -1;
    private float bloodTime = 10;
    private string touchState = "down";
    public UILabel Diamond;
	public UILabel lifeLabel;
	public UISprite bloodObj;
	
	public UILabel goldLabel;
	public UILabel scoreLabel;
	public TweenTransform skillTipTT;
	public UISprite skillTipSprite;
	public UISprite skillTipBG;
	public UISprite skillTipName;
	public UILabel[] skillLabel;
	public UISprite fireSprite;
	private int curLife;
	private int curBlood;
	
	private int curGold;
	private int curScore;
	public BoxCollider[] propBox;
	public UISprite[] propWaitSprite;
	[System.NonSerialized]
	public static GameRun gamerun;
    public GameObject rengzhadan;
	private Transform Control;
	//播放介绍指引没？
	public static int isGuideStart;
	public GameObject sikllStealth;
	/// <summary>
	/// Set in OnEnable; ButtonMessage ignores every button for 3 seconds after this once the guide
	/// is finished.
	/// </summary>
	private float timeStart;
	/// <summary>
	/// Each of these one-shot flags lets its tutorial event fire only once per instance.
	/// </summary>
	bool isUseBombGuide = true;
	bool isRengZha = true;
	/// <summary>
	/// Counts game time in Update and stops growing once it passes 10.
	/// </summary>
	private float StartTime;
	private int curDiamond;
	/// <summary>
	/// CancleShow reads indexes 0..10, so this array needs at least 11 entries, each with a
	/// UITexture on its object.
	/// </summary>
	public TweenAlpha[] alpha;
	public TweenPosition[] stopPosition;
	/// <summary>
	/// CancleShow clears indexes 0..7 and SetStopAlpha uses 0..7, so eight entries are required.
	/// </summary>
	public UITexture[] stopTexture;
	public UILabel[] uilabel;
	public UILabel[] uilabel2;
	public UITexture[] uitexture;
	public GameObject skilltip;
	/// <summary>
	/// Stop-menu buttons. They are enabled only while the finger is lifted (showButtonUp) and
	/// disabled on press, in Awake and in CancleShow.
	/// </summary>
	public BoxCollider[] someCollider;
	
	/// <summary>
	/// Runs before Start, so the colliders are already off when the first frame can take input.
	/// </summary>
	void Awake() {
		isGuideStart = UIManager.isGuideFinished;
        gamerun = this;
        PCManager.life = 1;
        sikllStealth.SetActiveRecursively(false);
        skilltip.SetActiveRecursively(false);
		for (int i = 0; i < someCollider.Length; i++)
        {
             someCollider[i].enabled = false;
        }
	}
    /// <summary>
    /// Called after a diamond purchase so the label shows the new balance at once instead of on the
    /// next Update poll.
    /// </summary>
    private void changeDiamond()
    {
        Diamond.text = UIManager.diamond.ToString();
    }
	/// <summary>
	/// In the first-level tutorial (guide not finished and level 0) the health bar appears full. In
	/// every other case it starts empty and StartBloodAdd animates it to full over 1 second.
	/// </summary>
	void Start () {
		// Snapshot of gold at level start, stored in UIManager for use outside this class.
		UIManager.GameStartGolds = UIManager.golds;
        if (UIManager.isGuideFinished != 0 || UIManager.curLevelID != 0)
        {
            bloodObj.fillAmount = 0;
            StartBloodAdd();
        }
        else
        {
            bloodObj.fillAmount = 1;
        }
        Diamond.text = UIManager.diamond.ToString();
		Control=GameObject.Find("Control").transform;
		// A finished guide or any later level turns slow motion off. Only an unfinished guide on
		// level 0 turns it on, makes the plane invincible and opens the start guide. Other
		// isGuideFinished values on level 0 change neither.
		if (UIManager.isGuideFinished == 1 || UIManager.curLevelID != 0) {
            UIManager.isRequireSlow = false;
		} else if (UIManager.isGuideFinished == 0) {
            UIManager.isRequireSlow = true;
            PCManager.PCManagerScript.pcState = PCManager.PCSTATE.invincible;
			
            Debug.Log(PCManager.PCManagerScript.pcState + "  ********   UIGuiType  : "  + UIManager.UIManagerScript.currentGuiType);
            UIManager.UIManagerScript.currentGuiType = GuideType.start;
            UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Guide);
		}
		StartTime=0;
		
		CancleShow();
		// Fire level comes from GetFireAtt. Below 5 it stays at 0, 5 gives 1, 6 gives 2, and 7 or
		// more gives 3; for example, an attribute of 6 ends in SetFire(2). The tutorial level then
		// forces level 3.
		PCManager.PCManagerScript.SetFire(0);
		if (PCManager.PCManagerScript.GetFireAtt() == 5) {
			  PCManager.PCManagerScript.SetFire(1);
		}
		if (PCManager.PCManagerScript.GetFireAtt() == 6) {
			  PCManager.PCManagerScript.SetFire(2);
		}
		if (PCManager.PCManagerScript.GetFireAtt() >= 7) {
			  PCManager.PCManagerScript.SetFire(3);
		}
        if (UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
        {
            PCManager.PCManagerScript.SetFire(3);
        }
		// The integer overload of Random.Range excludes its upper bound, so the track is 1, 2 or
		// 3.
		UIManager.UIManagerScript.PlayMusic(Random.Range (1,4));
		UIManager.UIManagerScript.Init();
        UIManager.isClickButton = false;
        curBlood = PCManager.blood;
		curGold = UIManager.golds;
		curScore = UIManager.score;
        goldLabel.text = curGold.ToString();
		scoreLabel.text="[4F2F4F]得分 ："+curScore.ToString();
		curLife = PCManager.life;
        lifeLabel.text = curLife.ToString();
		ChangeSkillNum();
		ChangeFireType();
		
		
		// uilabel2[0]/uitexture[0] belong to the bomb (skillNum[0]) and uilabel2[1]/uitexture[1]
		// to the wingman (skillNum[3]). A positive stock shows the count label and hides the
		// texture; zero stock does the reverse.
		if (UIManager.skillNum[0] > 0)
		{
			uilabel2[0].alpha = 1;
			uitexture[0].alpha = 0;
		    print(UIManager.skillNum[0]);
			uilabel2[0].text = "x" + UIManager.skillNum[0].ToString();
		}
		else 
		{
			uilabel2[0].alpha = 0;
			uitexture[0].alpha = 1;
		}
		if (UIManager.skillNum[3] > 0)
		{
			uilabel2[1].alpha = 1;
			uitexture[1].alpha =0 ;
			print(UIManager.skillNum[3]);
			uilabel2[1].text = "x" + UIManager.skillNum[3].ToString();
		}
		else 
		{
			uilabel2[1].alpha = 0;
			uitexture[1].alpha = 1;
		}
	}
	
	/// <summary>
	/// Same visibility rule as in Start. Update runs it every frame, so stock changed elsewhere,
	/// such as by a purchase, shows up without a separate refresh call.
	/// </summary>
	void ChangeSkillNum1()
	{
		
		
		if (UIManager.skillNum[0] > 0)
		{
			uilabel2[0].alpha = 1;
			uitexture[0].alpha = 0;
			uilabel2[0].text = "x" + UIManager.skillNum[0].ToString();
		}
		else 
		{
			uilabel2[0].alpha = 0;
			uitexture[0].alpha = 1;
		}
		if (UIManager.skillNum[3] > 0)
		{
			uilabel2[1].alpha = 1;
			uitexture[1].alpha =0 ;
			uilabel2[1].text = "x" + UIManager.skillNum[3].ToString();
		}
		else 
		{
			uilabel2[1].alpha = 0;
			uitexture[1].alpha = 1;
		}
	}
	
	/// <summary>
	/// Runs on every enable, so the 3-second button lockout in ButtonMessage restarts each time the
	/// object is re-enabled.
	/// </summary>
	void OnEnable () {
		UIManager.UIManagerScript.mainUIState=UIManager.UISTATE.GameRun;
		timeStart=Time.time;
	}
	/// <summary>
	/// Hides the whole stop menu by setting alpha to zero instead of deactivating objects, so the
	/// tweens that fade them back in still have targets.
	/// </summary>
	void CancleShow(){
		for(int i = 0;i<11;i++)
		{
		    UITexture stopT = alpha[i].gameObject.GetComponent<UITexture>();
			stopT.color = new Color(1,1,1,0);
		}
		for(int i = 0;i<8;i++)
		{
			stopTexture[i].color = new Color(1,1,1,0);
		}
		uilabel[0].color = new Color(1,1,1,0);
		uilabel[1].color = new Color(1,1,1,0);
		CloseCollider();
	}
	
	/// <summary>
	/// fillAmount acts as a cooldown overlay, falling from 1 at 0.5 per second, so a button stays
	/// disabled for 2 seconds of game time. Time.deltaTime is scaled, so at timeScale 0.1 that
	/// becomes 20 real seconds.
	/// </summary>
	void ChangePropState(){
		for(int i=0;i<propWaitSprite.Length;i++){
			if(propWaitSprite[i].fillAmount>0){
				propBox[i].enabled=false;
				propWaitSprite[i].fillAmount-=Time.deltaTime*.5f;
			}else{
				propBox[i].enabled=true;
			}
		}
	}
	
	/// <summary>
	/// Touches the sprite only when fireType differs from the last value shown.
	/// </summary>
	void ChangeFireType(){
		if(PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType!=preFireName){
			preFireName=PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType;
			fireSprite.spriteName=fireName[preFireName];
		}
	}
	
	/// <summary>
	/// skillTip is true while the tip banner is on screen. skillTipType records which tip is shown,
	/// but the purchase buttons also overwrite it to mark which skill a purchase grants.
	/// </summary>
	bool skillTip;
	int skillTipType;
	int skillIndex;
	float skillTime;
	float skillUV;
	
	/// <summary>
	/// No new tip starts while one is showing. Six or more enemies on screen take priority over low
	/// health and show the bomb tip (type 0).
	/// </summary>
	void GetEnemyAtt(){
		if(skillTip){return;}
		if(UIManager.ScreenNpcNum>=6){
			skillTipType=0;
			skillTipSprite.spriteName="B_01";
            skillTipName.ChangeSprite("Ll", new Vector3(127f, 39f, 1));
            skillTipTT.Toggle();
			skillTip=true;
			skillTime=0;
		}
		else if ((PCManager.blood <= 40)) {
			// bloodTime starts at 10, so the first low-health tip shows at once. After that it
			// repeats at most every 10 s while health stays at or below 40.
			bloodTime += Time.deltaTime;
            if(bloodTime>=10)
			{
				bloodTime = 0;
				skillTipType = 1;
				skillTipSprite.spriteName = "Blood_01";
				skillTipName.ChangeSprite("h", new Vector3(127f, 39f, 1));
				skillTipTT.Toggle();
				skillTip=true;
				skillTime=0;
			}
		}
	}
	
	/// <summary>
	/// The banner hides after more than 3 seconds of game time. skillUV grows by 10 per second, so
	/// the background advances about every 0.1 s through donghuatiao_01 to _04 and wraps.
	/// </summary>
	void SkillTip(){
		if(skillTip){
			skillTime+=Time.deltaTime;
			if(skillTime>3){
				skillTipTT.Toggle();
				skillTip=false;
			}
			skillUV+=Time.deltaTime*10;
			if(skillUV>1){
				skillUV=0;
				skillIndex++;
				if(skillIndex>=4){skillIndex=0;}
				skillTipBG.spriteName="donghuatiao_0"+(skillIndex+1);
			}
		}
	}
	
	/// <summary>
	/// skillLabel[i] shows skillNum[i], so skillLabel must not be longer than UIManager.skillNum.
	/// </summary>
	void ChangeSkillNum(){
		for(int i=0;i<skillLabel.Length;i++){
			 skillLabel[i].text=UIManager.skillNum[i].ToString();
		}
	}
	void updateScale(float p)
    {
    }
	/// <summary>
	/// Snaps the tween's object to the tween's end position.
	/// </summary>
	void ResetEnd(TweenPosition tp)
    {
        tp.gameObject.transform.localPosition=tp.to;
    }
	
	/// <summary>
	/// Turns UIManager.planeXY, a screen-pixel position, into an offset from the screen centre,
	/// then scales and clamps it into a 480x800 UI space. In the editor, x is limited to about ±140
	/// and y to -320..360; for example, width 480 gives (-240+100)*480/480 = -140. On Android, the
	/// same bounds are multiplied by 0.8 (x ±112, y -256..288). On other platforms, ClampX and
	/// ClampY keep their previous values.
	/// </summary>
	void planeMenuTransform(){
		planeMenuPosition.localPosition= new Vector2(UIManager.planeXY.x-Screen.width/2,UIManager.planeXY.y-Screen.height/2);
		//Editor
		if(Application.platform==RuntimePlatform.WindowsEditor){
			ClampX = Mathf.Clamp (planeMenuPosition.localPosition.x*1.09f, ((-Screen.width/2)+ Screen.width/4.8f)*480/Screen.width,(Screen.width/2 - Screen.width/4.8f)*480/Screen.width);
			ClampY = Mathf.Clamp(planeMenuPosition.localPosition.y*1.09f, ((-Screen.height/2)+Screen.height/10)*800/Screen.height,(Screen.height/2 - Screen.height/20)*800/Screen.height);
		}
		//Android
		if(Application.platform==RuntimePlatform.Android){
			ClampX = Mathf.Clamp (planeMenuPosition.localPosition.x*1.0909f*480/Screen.width, ((-Screen.width/2)+ Screen.width/4.8f)*480/Screen.width*.8f,(Screen.width/2 - Screen.width/4.8f)*480/Screen.width*.8f);
			ClampY = Mathf.Clamp(planeMenuPosition.localPosition.y*800/Screen.height, ((-Screen.height/2)+Screen.height/10)*800/Screen.height*.8f,(Screen.height/2 - Screen.height/20)*800/Screen.height*.8f);
		}
		planeMenuPosition.localPosition = new Vector2(ClampX , ClampY);
	}
	
	public Transform planeMenuPosition;
	/// <summary>
	/// Guide(Clone) must exist: go is used without a null check, and RequireReceiver expects a
	/// fingerBombComplete handler on it.
	/// </summary>
	void _fingerBomb(){
		planeMenuTransform();
		GameObject go = GameObject.Find("Guide(Clone)");
		Debug.Log(go);
		go.SendMessage("fingerBombComplete",planeMenuPosition.localPosition, SendMessageOptions.RequireReceiver);
	}
	
	/// <summary>
	/// Same as _fingerBomb, but passes the clamped plane position to the guide's fingerUpComplete.
	/// </summary>
	void fingerUpPos(){
		planeMenuTransform();
		GameObject go = GameObject.Find("Guide(Clone)");
		Debug.Log(go);
		go.SendMessage("fingerUpComplete",planeMenuPosition.localPosition, SendMessageOptions.RequireReceiver);
	}
	
	/// <summary>
	/// Fields, so a platform that matches neither branch reuses the last clamped values.
	/// </summary>
	private float ClampX;
	private float ClampY;
	#region 手指离开屏幕进行的操作
	/// <summary>
	/// Lifting the finger opens the stop menu: enables its colliders, plays the fades forward and
	/// the slide tweens in reverse, highlights the current weapon and drops time to a tenth of
	/// normal speed.
	/// </summary>
	void showButtonUp(){
		touchState = "up";
        foreach (BoxCollider bc in someCollider)
        {
            bc.enabled = true;
        }
		for (int i=0;i<alpha.Length;i++)
        {
			alpha[i].Play(true);
		}
		for(int i=0;i<stopPosition.Length;i++){
			stopPosition[i].Play(false);
		}
		SetStopAlpha();
		Time.timeScale = 0.1f;
        // The first lift after the fingerUp step opens the guide's fingerUpAnimation text, with the
        // finger hint placed at the plane.
        if (UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.currentGuiType == GuideType.fingerUpAnimation && isFingerUpGuide)
        {
            // Cleared first so the fingerUp guide text opens only on the first qualifying lift.
            isFingerUpGuide = false;
            UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Guide);
            UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
            fingerUpPos();
        }
	}
	bool isFingerUpGuide = true;
	#endregion
	/// <summary>
	/// For fire type 0, 1 or 2, one texture pair switches so the active weapon's highlighted
	/// texture shows. Other values leave the pairs alone. stopTexture[6] is shown only when no
	/// bombs are left, and stopTexture[7] is always fully visible.
	/// </summary>
	void SetStopAlpha(){
        if (PCManager.PCManagerScript.GetFireType() == 0)
        {
            stopTexture[2].color = new Color(1, 1, 1, 0);
			stopTexture[3].color = new Color(1, 1, 1, 1);
        }
        else if (PCManager.PCManagerScript.GetFireType() == 1)
        {
            stopTexture[0].color = new Color(1, 1, 1, 0);
			stopTexture[1].color = new Color(1, 1, 1, 1);
        }
        else if (PCManager.PCManagerScript.GetFireType() == 2)
        {
            stopTexture[4].color = new Color(1, 1, 1, 0);
			stopTexture[5].color = new Color(1, 1, 1, 1);
        }
		if(UIManager.skillNum[0]>0)
		{
			stopTexture[6].color = new Color(1, 1, 1, 0);
		}
		else
		{
			stopTexture[6].color = new Color(1, 1, 1, 1);
		}
        stopTexture[7].color = Color.white;
    }
	
	/// <summary>
	/// Pressing reverses showButtonUp. Fades 1 onward get a 0.12 s duration and play backward, and
	/// alpha[0] is played backward last with its own duration. Time returns to UIManager's
	/// scaleTime instead of 1, so slow motion set there carries over.
	/// </summary>
	void showButtonDown(){
		touchState = "down";
        foreach (BoxCollider bc in someCollider)
        {
            bc.enabled = false;
        }
		//是否要慢镜头
			Time.timeScale = UIManager.UIManagerScript.scaleTime;
//关闭手指点击
       
		for (int i=1;i<alpha .Length;i++)
        {
			alpha[i].duration=0.12f;
			alpha[i].Play(false);
		}
		for(int i=0;i<stopPosition.Length;i++){
			stopPosition[i].Play(true);
		}
		alpha[0].Play(false);
        Time.timeScale = UIManager.UIManagerScript.scaleTime;
	}
	
	/// <summary>
	/// Opens the stop menu only when the plane is shooting, no touch is on screen, slow motion is
	/// required and the fingerUpAnimation guide step is not current.
	/// </summary>
	private void UpFinger()
    {
		if(PCManager.PCManagerScript.pcState==PCManager.PCSTATE.shoot &&Input.touchCount==0)
        {
            if (UIManager.isRequireSlow == true)
            {
				
                if (UIManager.UIManagerScript.currentGuiType != GuideType.fingerUpAnimation)
                {
                    showButtonUp();
					YWTest.str=YWTest.str+" 11 ;";
                }
            }
		}	
	}
	
	void LateUpdate()
    {   
    }

    /// <summary>
    /// Used by CancleShow so a freshly hidden stop menu cannot take taps.
    /// </summary>
    void CloseCollider()
    {
        foreach (BoxCollider bc in someCollider)
        {
            bc.enabled = false;
        }
	}
    //使用炸弹指引
    void useBomb()
    {
        
            // The bomb guide opens once; later calls from Update do nothing.
            if (isUseBombGuide)
            {
                UIManager.UIManagerScript.currentGuiType = GuideType.useBombSkill;
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Guide);
                UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
                isUseBombGuide = false;
            }
        
    }
    /// <summary>
    /// Skill visibility is refreshed first so that the button handlers later in this frame see
    /// current counts. Escape pauses only after the guide is finished, in the GameRun state, and
    /// while no Pause(Clone) already exists.
    /// </summary>
    void Update () {
        ChangeSkillNum1();
        if (Input.GetKeyDown(KeyCode.Escape) && UIManager.isGuideFinished == 1 && UIManager.UIManagerScript.uiState ==UIManager.UISTATE.GameRun && GameObject.Find("Pause(Clone)") == null)
        {
            ButtonMessage("Pause");
        }


        if (curDiamond != UIManager.diamond)
        {
            curDiamond = UIManager.diamond;
            Diamond.text = curDiamond.ToString();
        }


        // Tutorial only. When Control reaches z 140 on level 0, one rengzhadan object is spawned
        // under the UI root at local z -500.
        if (UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
            if(Control.position.z >= 140 && UIManager.curLevelID == 0 && isRengZha)
            {
                
                GameObject obj = (GameObject)Instantiate(rengzhadan);
                obj.transform.parent = UIManager.UIManagerScript.uiParent;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = new Vector3(0, 0, -500);
                isRengZha = false;
            }
        

		// At z 270, during the nextText step, with planeXY.y below the screen height and no guide
		// open, the bomb-use guide opens.
		if (UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) { 
                if (Control.position.z >= 270 && UIManager.curLevelID == 0&&UIManager.planeXY.y < Screen.height&&UIManager.UIManagerScript.currentGuiType == GuideType.nextText
                    &&GameObject.Find("Guide(Clone)")==null)
                {
                    
                    
                    useBomb();
                }
          

            }
        }
		
		
        

        if (StartTime <= 10)
        {
            StartTime += Time.deltaTime;
        }
        // Keyboard keys: A forces a win, B adds 10000 score, Space sets fire level 0, 1/2/3 set
        // type 1/2/0, C calls FireUp, and Z/X act as finger lift and press.
        if (Input.GetKeyDown(KeyCode.A))
        {
            UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameWin);
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            UIManager.score += 10000;
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            PCManager.PCManagerScript.SetFire(0);
        }
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
           
            PCManager.PCManagerScript.SetType(1);
        }
		
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
          
            PCManager.PCManagerScript.SetType(2);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
	
            PCManager.PCManagerScript.SetType(0);
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            PCManager.PCManagerScript.FireUp();
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {

            showButtonUp();

        }
        if (Input.GetKeyDown(KeyCode.X))
        {

            showButtonDown();

        }
		
		//顶层UI刷新血量显示
		BloodFlash();
		
		//检查是否获得敌机技能
		GetEnemyAtt();
		
		//技能展示
		SkillTip();
		
		//转换按钮状态
		ChangePropState();
		
		//刷新血量
		Blood();
		
		
		//改变武器类型
		ChangeFireType();
		
		
		//改变命
		if (curLife != PCManager.life) {
			// Labels are rewritten only when the static value differs from the cached copy, which
			// avoids setting NGUI text every frame.
			curLife=PCManager.life;
			lifeLabel.text=curLife.ToString();
		}
		
		//改变金币分数
		if(curGold!=UIManager.golds){
			curGold=UIManager.golds;
			goldLabel.text=curGold.ToString();
			
		}
		if(curScore!=UIManager.score){
			curScore=UIManager.score;
			// The bracketed hex prefix is NGUI colour markup for the label text.
			scoreLabel.text="[4F2F4F]得分 ："+curScore.ToString();
		}
		
	}
	
	//血量闪光
	float bFlash;
	/// <summary>
	/// On a health change, Blood sets flash. bFlash then rises at 2 per second to 0.6 (about 0.3 s)
	/// and falls back to 0 at the same rate.
	/// </summary>
	bool flash;
	void BloodFlash(){
		if(flash){
			bFlash+=Time.deltaTime*2;
			if(bFlash>=.6f){flash=false;}
		}else{
			bFlash-=Time.deltaTime*2;
			if(bFlash<=0){bFlash=0;}
		}
	}
	//测试增加血量
    bool isGetPropGuide = true;
    bool isFirstBloodAdd = true;
	/// <summary>
	/// One-shot for each instance. iTween drives a value from 0 to 1 over 1 second, linearly, and
	/// calls BloodUpdate with each step to fill the bar.
	/// </summary>
	void StartBloodAdd(){
           
            if (UIManager.isGuideFinished == 1 || UIManager.curLevelID != 0)
            {
                if (isFirstBloodAdd)
                {
                    isFirstBloodAdd=false;
                   
                    iTween.ValueTo(gameObject,iTween.Hash(
				    "from",0,
				    "to",1,
				    "time",1f,
				    "easetype",iTween.EaseType.linear,
				    "onupdate","BloodUpdate"
			        ));
                }
            }
       
	}
	/// <summary>
	/// Receives the animated value from iTween.
	/// </summary>
	void BloodUpdate(float v){
		bloodObj.fillAmount=v;
	}
	
	/// <summary>
	/// On a health change, the bar fill jumps to blood/100 and an angle target b is set that maps
	/// 100 health to 0 and 0 health to 270; for example, health 40 gives 0.6*270 = 162. c picks the
	/// direction and v is the gap, so a reaches b in about 1 second of game time. From a=0, c
	/// becomes 1 and a rises 162 per second.
	/// </summary>
	void Blood(){
		if(curBlood!=PCManager.blood){
			flash=true;
			curBlood=PCManager.blood;
			bloodObj.fillAmount=curBlood/100f;
			
			b=(100-curBlood)/100f*270;
			if(a<0){
				a=360-a;
			}
			// Health below 0 would push b past 270; this caps it.
			if(b>270){
				b=270;
			}
			if(a<=b){//小于
				c=1;
				v=b-a;
			}else{	//大于
				c=2;
				v=a-b;
			}
		}
		
		switch(c){
			case 1:a+=Time.deltaTime*v;
				if(a>=b){
					a=b ;
					c=0;
				}
				break;
			case 2:
				a-=Time.deltaTime*v;
				if(a<=b){
					a=b;
					c=0;
				}
				break;
		}
		
	}
	/// <summary>
	/// a is the current animated angle, b its target and v its speed in units per second.
	/// </summary>
	private float a=0;
	float b=0;
	float v=0;
	int c=0;	//0无动作  1小于  2大于
	public GameObject superGiftObj;
	
	/// <summary>
	/// Time.time of the last bomb or wingman use. Both start at 0, so a first use needs Time.time
	/// of at least 6 or 12 seconds.
	/// </summary>
	float bombTime;
	float wingmanTime;
	
	
	
	/// <summary>
	/// Handles a purchase result string. Whatever the result, it returns to GameRun and restores
	/// the time scale. On "Positive", type 4 (the gift) adds 5 of each of the four skills. Any
	/// other type adds 5 of that skill and sends the matching Skill0N button, which uses one if
	/// ButtonMessage's filters let it through; for example, type 1 adds 5 and Skill02 spends 1,
	/// then the data is saved.
	/// </summary>
	void SkillMessage(string result)
    {
        UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
        Time.timeScale = UIManager.UIManagerScript.scaleTime;
        if (result == "Positive")
        {
            if (skillTipType == 4)
            {
                UIManager.skillNum[0] += 5;
                UIManager.skillNum[1] += 5;
                UIManager.skillNum[2] += 5;
                UIManager.skillNum[3] += 5;
                ChangeSkillNum();
            }
            else
            {
                UIManager.skillNum[skillTipType] += 5;
                ChangeSkillNum();
                ButtonMessage("Skill0" + (skillTipType + 1));
                UIManager.UIManagerScript.SaveData();
            }
		}
	}
	
	//自动跳指引 
	void SkillMessage1(string result)
    {
        // Only a non-positive reply restores state here; a positive one leaves the paused state
        // and time scale as they are.
        if (result != "Positive")
        { 
           UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
           Time.timeScale = UIManager.UIManagerScript.scaleTime; 
        
        }
	}
	/// <summary>
	/// Invoke uses scaled time, so the fingerUp guide opens after 5 seconds of game time.
	/// </summary>
	void WaitTimeChamgeType()
    {
        Invoke("WaitTimeChamgeType1", 5);
      
    }
    void WaitTimeChamgeType1()
    {
        Debug.Log("ELSANO :  WaitTimeChamgeType");
        UIManager.UIManagerScript.currentGuiType = GuideType.fingerUp;
        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Guide);
    }
	//手指抬起
    void GuideUpFinger()
    {
		// Tells the PlaneCtrl in the scene to run Ctrl1, then opens the stop menu as if the finger
		// had lifted. During the bomb step, the no-bomb overlay is hidden and uilabel[0] is shown.
		PlaneCtrl planeCtrl = FindObjectOfType(typeof(PlaneCtrl)) as PlaneCtrl;
		planeCtrl.SendMessage("Ctrl1");
        showButtonUp();
        Debug.Log("ELSANO :　3 >"  + UIManager.skillNum[0]);
				YWTest.str=YWTest.str+" 22 ;";
        if (UIManager.UIManagerScript.currentGuiType == GuideType.useBombSkill)
        {
            stopTexture[6].alpha = 0;
            uilabel[0].color = new Color(1, 1, 1, 1);
        }
    }
    bool isBillingOpened;
	/// <summary>
	/// Runs only during the getProp or fingerUpAnimation steps. It lets the plane move, removes the
	/// open guide and starts the delayed getProp step.
	/// </summary>
	void CloseFinger()
    {
       
        
        print("ELSANO : CloseFinger");
		if(UIManager.UIManagerScript.currentGuiType==GuideType.getProp||UIManager.UIManagerScript.currentGuiType==GuideType.fingerUpAnimation)
        {
            // isGetPropGuide is never set back to true, so the getProp step is scheduled only once per run.
            if (isGetPropGuide)
            {
                isGetPropGuide = false;
              UIManager.isGuidePlaneMove=true;
                GameObject guide = GameObject.Find("Guide(Clone)");
				Destroy(guide);
			  StartCoroutine(getProp());
            }
        }
    }
    //关闭炸弹
    void CloseFingerBomb()
    {
        // Ends the bomb step: lets the plane move, removes the guide, restores the time scale and
        // closes the stop menu.
        if (UIManager.UIManagerScript.currentGuiType == GuideType.useBombSkill)
        {
            UIManager.isGuidePlaneMove = true;
            GameObject guide = GameObject.Find("Guide(Clone)");
            Destroy(guide);
            Time.timeScale = UIManager.UIManagerScript.scaleTime;
            showButtonDown();
        }
    }
    //给道具
     IEnumerator getProp()
    {
        print("getProp    12");
        yield return new WaitForSeconds(7);
        UIManager.isGuidePlaneMove = false;
        Debug.Log("ELSANO :　getProp");
        UIManager.UIManagerScript.currentGuiType = GuideType.getProp;
        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Guide);
        UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
    }
    /// <summary>
    /// Central handler for HUD buttons, named by string. The checks below run in order, and any
    /// early return drops the press entirely.
    /// </summary>
    void ButtonMessage(string name)
    {

        // Any open Guide2 blocks every button.
        if (GameObject.Find("Guide2(Clone)") != null)
        {
            return;
        }
        // The Pause case sets isClickButton, which blocks all buttons until something else clears
        // it.
        if ((UIManager.isClickButton) || ((Time.time - timeStart) < 3 && UIManager.isGuideFinished == 1))
        {
            return;
        }
        // During the fingerUpAnimation step with the guide open, only weapon buttons and Pause get
        // through.
        if (UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.currentGuiType == GuideType.fingerUpAnimation && GameObject.Find("Guide(Clone)") != null)
        {
            if (name == "_bomb" || name == "_wingman" || name == "down" || name == "up")
            {
                return;
            }
        }
		// Any open guide blocks touch press and lift.
		if (GameObject.Find("Guide(Clone)") != null  )
        {
            if (name == "up" || name == "down" )
            {
                return; 
            }
        }
		// During the fingerUp step with the guide open, every button is ignored.
		if (GameObject.Find("Guide(Clone)") != null && UIManager.UIManagerScript.currentGuiType==GuideType.fingerUp )
        {
			return; 
            
        }
        // The wingman cannot be used until the guide is finished.
        if (UIManager.isGuideFinished == 0)
        {
         
            if (name == "_wingman")
            {
                return;
            }
            
        }

		// The bomb step accepts the bomb and Pause but not weapon switches, press or wingman.
		if (UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.currentGuiType == GuideType.useBombSkill) {
			if (name == "A_1" || name == "L_1" || name == "M_1" || name == "down" || name == "_wingman") {
				return;	
			}
		}
		
		// The move step blocks weapons, bomb and wingman but still allows press and lift.
		if (UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.currentGuiType == GuideType.fingerMoveAnimation) {
			if (name == "A_1" || name == "L_1" || name == "M_1" || name == "_bomb" || name == "_wingman") {
				return;	
			}
		}
        // In these steps, an open guide blocks everything that reached this point.
        if (UIManager.UIManagerScript.currentGuiType == GuideType.getProp ||
            UIManager.UIManagerScript.currentGuiType == GuideType.fingerMoveAnimation ||
            UIManager.UIManagerScript.currentGuiType == GuideType.nextText)
        {
            if (GameObject.Find("Guide(Clone)") != null)
            {
                return;
            }
        }
		
		switch (name)
        {
            case "down"://按住屏幕天空机
				UIManager.isRequireSlow = true;	//开始要是慢镜头
                showButtonDown();
                break;
            case "up":	//离开屏幕天空机
				if(PCManager.PCManagerScript.pcState==PCManager.PCSTATE.shoot){
					showButtonUp();
					YWTest.str=YWTest.str+" 33 ;";
					}
                break;
            // On tutorial level 0 the bomb is accepted only in the useBombSkill step; the extra
            // conditions reduce to that one. The first accepted press marks the guide finished and
            // closes the bomb guide.
            case "_bomb":
                if (UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
				{
					if (UIManager.UIManagerScript.currentGuiType == GuideType.getProp || UIManager.UIManagerScript.currentGuiType == GuideType.fingerUpAnimation || UIManager.UIManagerScript.currentGuiType != GuideType.useBombSkill) return ;
					Debug.Log("finishedGuide");
					UIManager.isGuideFinished = 1;
					CloseFingerBomb();
				}
                // 6-second cooldown. Stock is used first, then 4 diamonds when
                // UIManager.LessDiamond(4) returns true, otherwise billing opens. During the
                // cooldown all three branches fail and the press does nothing; for example, a bomb
                // at t=10 allows the next at t=16.
                if (bombTime + 6 <= Time.time&&UIManager.skillNum[0]>0)//使用道具
                {
                    print("bomb  1");
                    bombTime = Time.time;
                   
                    
                    propWaitSprite[0].fillAmount=1;
                    UIManager.skillNum[0] -= 1;
					PCManager.PCManagerScript.Skill();
                    ChangeSkillNum();
					if(UIManager.skillNum[0]>0)
					{
					     uilabel2[0].text = "x" + UIManager.skillNum[0].ToString();
					}
					else
					{
						uilabel2[0].alpha =0;
						uitexture[0].alpha = 1;
					}
               }

               else if (bombTime + 6 <= Time.time && UIManager.LessDiamond(4))//使用钻石
                {
                    print("bomb  2");
                    bombTime = Time.time;
                    propWaitSprite[0].fillAmount = 1;
                    PCManager.PCManagerScript.Skill();
                    ChangeSkillNum();
                    changeDiamond();
                }
               else if (bombTime + 6 <= Time.time)//弹出充值界面
                {
                    print("bomb  3");
                    // BillingState 2 is set before the Billing menu opens, and the game is paused
                    // behind it.
                    isBillingOpened = true;
				    UIManager.BillingState = 2;
				    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GamePause);
				    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                }
                break;
            case "_wingman":
                if (UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
                {
                    if (UIManager.UIManagerScript.currentGuiType == GuideType.getProp || UIManager.UIManagerScript.currentGuiType == GuideType.fingerUpAnimation)
                    {
                        return;
                    }
                }
				// Same three-way order as the bomb, with a 12-second cooldown and the wingman
				// stock in skillNum[3].
				if (wingmanTime + 12 <= Time.time&&UIManager.skillNum[3]>0)//使用道具
                {
                    wingmanTime = Time.time;
                    propWaitSprite[3].fillAmount = 1;
		           UIManager.skillNum[3] -= 1;
                    PCManager.PCManagerScript.Wingman01(1);
                       PCManager.PCManagerScript.BuyFire();
                       ChangeSkillNum();
					   if(UIManager.skillNum[3]>0)
					   {
						   uilabel2[1].text = "x" + UIManager.skillNum[3].ToString();
					   }
					   else
					   {
						   uilabel2[1].alpha =0;
						   uitexture[1].alpha = 1;
					   }
		            
                }
				else if (wingmanTime + 12 <= Time.time&& UIManager.LessDiamond(4))//使用钻石
                {
                    
					
		            wingmanTime = Time.time;
                    propWaitSprite[3].fillAmount = 1;

                     PCManager.PCManagerScript.Wingman01(1);
                       PCManager.PCManagerScript.BuyFire();
                       ChangeSkillNum();
		            changeDiamond();
                }
				else if (wingmanTime + 12 <= Time.time)//弹出充值界面
                {
                      isBillingOpened = true;
				      UIManager.BillingState = 2;
				      UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GamePause);
				      UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                }
				// Runs on every wingman press that reaches this case, even during cooldown.
				uilabel[1].text = "x"+ UIManager.skillNum[3].ToString();
				
				
                break;
            // Weapon buttons set type 1, 0 or 2 and close the stop menu. In the tutorial, the
            // first press while the getProp guide is open also closes that guide and schedules the
            // next step.
            case "A_1":
				if (UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
				{
                      if (isGetPropGuide && GameObject.Find("Guide(Clone)") != null)
                        {
                            CloseFinger();
                        }
				}
                PCManager.PCManagerScript.SetType(1);
                showButtonDown();
                 
                break;
            case "M_1":
                if (UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
                {
                    if (isGetPropGuide && GameObject.Find("Guide(Clone)") != null)
                    {
                        CloseFinger();
                    }
                }
                PCManager.PCManagerScript.SetType(0);
                showButtonDown();
                break;
            case "L_1":
                if (UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
                {
                    if (isGetPropGuide && GameObject.Find("Guide(Clone)") != null)
                    {
                        CloseFinger();
                    }
                }
                PCManager.PCManagerScript.SetType(2);
                showButtonDown();
                break;
            // Ignored until the guide has started; otherwise it locks further buttons through
            // isClickButton and opens the pause menu.
            case "Pause":
                if (isGuideStart == 0)
                {
                    return;
                }
                UIManager.isClickButton = true;
	            UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GamePause);
		        break;
            // With stock, one bomb is spent and its cooldown overlay starts. Unlike _bomb, no
            // Time.time cooldown is checked here.
            case "Skill01":	//核弹技能
				if (UIManager.skillNum[0] > 0)
                 {
                     propWaitSprite[0].fillAmount=1;
                    UIManager.skillNum[0] -= 1;
				    PCManager.PCManagerScript.Skill();
               	    ChangeSkillNum();
                }
                else if(UIManager.activateTip==0)
                {
					// With no stock, when activateTip is 0, play freezes and skillTipType records
					// which skill to grant if the purchase reply is positive. The billing SDK is asked
					// for product 11 + skillTipType (11-15, chosen as the next free after GameFail's 10).
					UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
                    Time.timeScale = 0;
                    skillTipType = 0;
                    MMSDK.Buy(11 + skillTipType, gameObject);
                }
                break;
            case "Skill02":	//回血
				if (UIManager.skillNum[1] > 0)
                {
                    propWaitSprite[1].fillAmount=1;
					UIManager.skillNum[1] -= 1;
					// Restores 70 health through PCManager; any cap on the result lies outside
					// this code.
					PCManager.AddBlood(70);
					ChangeSkillNum();
				}
                else if (UIManager.activateTip == 0)
                {
					UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
                    Time.timeScale = 0;
                    skillTipType = 1;
                    MMSDK.Buy(11 + skillTipType, gameObject);
				}
                break;
            case "Skill03":	//武器
                if (UIManager.skillNum[2] > 0)
                {
                    propWaitSprite[2].fillAmount=1;
					UIManager.skillNum[2] -= 1;
					// Spends one stock and calls PCManager's ChangeType.
					PCManager.PCManagerScript.ChangeType();
					
					ChangeSkillNum();
				}
                else if (UIManager.activateTip == 0)
                {
					UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
					Time.timeScale=0;
                    skillTipType = 2;
                    MMSDK.Buy(11 + skillTipType, gameObject);
				}
                break;
            case "Skill04":	//僚机
                if (UIManager.skillNum[3] > 0)
                {
                    // Like the wingman button but with no 12-second Time.time check.
                    propWaitSprite[3].fillAmount = 1;

				    UIManager.skillNum[3] -= 1;
				    PCManager.PCManagerScript.Wingman01(1);
                    PCManager.PCManagerScript.BuyFire();
                    ChangeSkillNum();
				}
                else if (UIManager.activateTip == 0)
                {
					UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
					Time.timeScale=0;
                    skillTipType = 3;
                    MMSDK.Buy(11 + skillTipType, gameObject);
                }
                break;
            // Opens the gift popup instead of the billing SDK. skillTipType 4 makes a positive
            // SkillMessage add 5 of every skill.
            case "Skill05":	//大礼包
                if (UIManager.activateTip == 0)
                {
					UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
					Time.timeScale=0;
                    skillTipType = 4;
                    GameObject gift = Instantiate(superGiftObj) as GameObject;
                    gift.transform.parent = UIManager.UIManagerScript.uiParent;
                    gift.transform.localPosition = new Vector3(0, 0, -10);
                    gift.transform.localScale = Vector3.one;
                }
                break;
            // Tapping the tip banner uses the skill it advertised: type 0 a bomb, type 1 health,
            // each without a cooldown overlay. Any other type only closes the banner, which closes
            // on every path.
            case "SkillTip":	//消费tip
                if (skillTipType == 0)
                {
                    if (UIManager.skillNum[0] > 0)
                    {
						
			            UIManager.skillNum[0] -= 1;
		      		    PCManager.PCManagerScript.Skill();
               			ChangeSkillNum();
					}
                    else if (UIManager.activateTip == 0)
                    {
						UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
						Time.timeScale=0;
                        skillTipType = 0;
                        MMSDK.Buy(11 + skillTipType, gameObject);
                    }
                }
                else if (skillTipType == 1)
                {
                    if (UIManager.skillNum[1] > 0)
                    {
						
						UIManager.skillNum[1] -= 1;
						PCManager.AddBlood(70);
						ChangeSkillNum();
					}
                    else if (UIManager.activateTip == 0)
                    {
						UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
						Time.timeScale=0;
                        skillTipType = 1;
                        MMSDK.Buy(11 + skillTipType, gameObject);
					}
                }
                skillTipTT.Toggle();
                skillTip = false;
                break;



        }

        
    }
}
