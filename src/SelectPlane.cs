/*
 * Runs a plane-selection screen built with NGUI and iTween, where the player picks one of four
 * planes, unlocks it with gold or diamonds, raises its fire, dodge and armor levels, and confirms
 * to move on to level selection. State is shared through the static UIManager (golds, diamond,
 * planeUnlock, isClickButton, UIFocus, BillingState) and through PCManager (the pc array and
 * currentPC). Button presses arrive as names in ButtonMessage, which ignores them while
 * UIManager.isClickButton is true. Update animates the currency counters, spins the ring and the
 * plane model, and plays the name fill animation. ChangeAtt redraws the unlock state and attribute
 * bars for curPlane and saves data.
 */
using UnityEngine;

/// <summary>
/// A MonoBehaviour whose public fields are scene references, with array fields indexed by plane (0
/// to 3) or by attribute (fire, dodge, armor in that order).
/// </summary>
public class SelectPlane : MonoBehaviour
{
    public GameObject transformZ ;
	public Transform background ;
	public Transform panel ;
	public Transform packageObj ;
	/// <summary>
	/// One entry per plane, indexed like curPlane; NameAnima animates the fillAmount of each
	/// entry's name[0] and name[1] sprites.
	/// </summary>
	public Name[] planeName ;

	public UISprite fire ;
	public UISprite dodge ;
	public UISprite armor ;

	/// <summary>
	/// One marker per attribute bar, placed at x = fill * 220 + 2 by ChangeAtt and AnimaFinish, and
	/// hidden once all three bars are full.
	/// </summary>
	public Transform[] shine ;
	public UILabel coinsLabel ;
	public UILabel diamondLabel ;

	public UILabel labelPlane;

	public GameObject payObj ;

	public Transform[] arrowTf ;

	public UISprite PowerfulUpgradeSprite;
	/// <summary>
	/// The first two entries are shown when the attribute panel closes and hidden while it is open
	/// (see AttPanel).
	/// </summary>
	public GameObject[] buttonObj ;
	/// <summary>
	/// Index 0 to 3 of the shown plane; it indexes price, damond, UIManager.planeUnlock, PCManager
	/// pc, pcNum, pcRotation and planeName, so it must stay inside that range.
	/// </summary>
	private int curPlane ;
	/// <summary>
	/// The plane shown before the last movePlane call, so that its number tween can slide out while
	/// the new one slides in.
	/// </summary>
	private int prePlane ;
	private bool playNameAnima ;
	private bool checkAnima ;
	private Animation uiAnima ;
	private TweenTransform uiAnimaCamera ;
	private Transform CameraA ;
	public Transform pcPosition ;
	private Material selectPlaneMaterial ;
	/// <summary>
	/// Written by the iTween callback fadeOutFounction as it runs from 2 down to 0, and copied into
	/// the material's _Value each frame while FadeOutFlag is set.
	/// </summary>
	private float fadeOutValue;
	private bool FadeOutFlag=false;
	public TweenPosition attPanelTP ;
	public UISprite attBlackSprite ;
	public GameObject return1 ;
    public BoxCollider attBlockCollider;
	

	/// <summary>
	/// Drives the switch in Update: -1 waits one frame and then starts the name animation, 0 runs
	/// NameAnima and refreshes the buy button every frame, and 2 is set by Return just before the
	/// object is destroyed.
	/// </summary>
	private int state = -1;

	/// <summary>
	/// The displayed gold value; ChangeCoins moves it toward UIManager.golds step by step instead
	/// of jumping.
	/// </summary>
	private int curCoins = 0 ;
	private int coinsStep = 0 ;
	private float coinsTime = 0 ;
	/// <summary>
	/// The displayed diamond value, moved toward UIManager.diamond by ChangeDiamond.
	/// </summary>
	private int curDiamonds = 0 ;
	private int diamondsStep = 0 ;
	private float DiamondsTime = 0 ;

	private float addTime = 0 ;
	private bool changeAdd = false ;
	public GameObject[] addAttButton ;

	/// <summary>
	/// The last button name that ButtonMessage accepted; AnimaFinish branches on it and then clears
	/// it to an empty string.
	/// </summary>
	private string curButton = "init";
	/// <summary>
	/// Gold cost to unlock each plane, indexed by curPlane; plane 0 costs nothing.
	/// </summary>
	private int[] price = {0,45000,150000,250000};
	//钻石
	private int[] damond = {0,40,100,200};
	/// <summary>
	/// Start copies the first entry into planeAnima.
	/// </summary>
	private string[] planeAnima1 = {
		"plane01",
		"plane02",
		"plane03",
		"plane04"
	};
	private string[] planeAnima2 = {
		"plane02R",
		"plane03R",
		"plane04R"
	};

	public GameObject PowerfulUpgradeObj;
	public UISprite[] upSprite01 ;
	public UISprite[] upSprite02 ;
	public UISprite[] upSprite03 ;

	public UILabel upLabel01 ;
	public UILabel upLabel02 ;
	public UILabel upLabel03 ;

	public GameObject BuyButton ;
	public UISprite Line;
	private float LineFillAmount ;

	public UISprite buySprite;
	public GameObject lockObj;
	public UILabel planePrice;
	
	/// <summary>
	/// Cleared by movePlane and set again by CanSelectPlane when the outgoing number tween ends, so
	/// ring clicks during the 0.3 s slide are ignored.
	/// </summary>
	bool iscanSelectPlane=true;




	/// <summary>
	/// Progress from 0 to 1 of the current plane's name fill; NameAnima resets it to 0 after the
	/// rewind.
	/// </summary>
	private float amount = 0 ;
	/// <summary>
	/// Set once a name has filled completely, so the next playback first drains the old name before
	/// filling the new one.
	/// </summary>
	private bool nameAnimaRewind = false ;

	private string planeAnima ;

	private Vector3 rightPosition ;

	public UITexture selectPlaneStart ;


	/// <summary>
	/// Sprites recolored by transparencyArrange: indices 0 to 2 belong to fire, dodge and armor one
	/// each, and indices 3 and up are grouped by (j + 1) % 3.
	/// </summary>
	public UISprite [] instensifyFullArrange;
	public GameObject functionEnable;
	public Transform[] pcRotation ;
	public UILabel[] PowerfulUpgradeLabel ;

	public GameObject Deblocking ;
	public GameObject Go ;
	/// <summary>
	/// Backing field of IsSelectRingRotate; use the property, because its setter also resets the
	/// ring's rotation.
	/// </summary>
	private bool isSelectRingRotate = true ;
	public BoxCollider continueBoxCollider ;
	public BoxCollider deblockingBoxCollider ;

	/// <summary>
	/// Keeps the Confirm fade from starting twice; OnEnable sets it back to true.
	/// </summary>
	bool canConfirm=true;
	/// <summary>
	/// Cleared while an arrow slide is running and restored by closeIsClick when the slide's
	/// TweenPosition finishes.
	/// </summary>
	bool canClickArrow=true;
	/// <summary>
	/// One number-label tween per plane, reconfigured and replayed by movePlane.
	/// </summary>
	public TweenPosition[] pcNum ;
	public Transform selectRing ;
	void Awake()
	{

	}

	/// <summary>
	/// Sets the starting description, camera depth, music and lighting, copies the currency values,
	/// fills the upgrade cost labels for plane 0, and after the guide jumps to the first locked
	/// plane.
	/// </summary>
	void Start()
	{
		Debug.Log ("DBG : " + PCManager.PCManagerScript.currentPC);
		// Plane 0's description, the same text and position the blueRing1 case uses; the leading
		// bracket tag is an NGUI color code.
		this.labelPlane.transform.localPosition=new Vector3(-3,11,0);
		this.labelPlane.text = "[00ffde]专为神鹰特攻队而设计的特别战斗机";
		// Kept so that fadeOut can write _Value into this texture's material while Confirm fades
		// out.
		selectPlaneMaterial = this.selectPlaneStart.material;
		this.transformZ.transform.localPosition = new Vector3(0,0,-200);
		this.PowerfullText ();
		RenderSettings.ambientLight = new Color(0.64f, 0.64f, 0.64f, 1);
		UIManager.UIManagerScript.PlayMusic(0);
		// Looks up the tagged object only when UIManager has not cached one already.
		if(UIManager.uiAnimaObj == null)
		{
			UIManager.uiAnimaObj = GameObject.FindGameObjectWithTag("UIAnimaTag");
		}
		// Blocks ButtonMessage until Update's state -1 frame clears the lock.
		UIManager.isClickButton = true ;
		UIManager.UIFocus = "selectPlane" ;
		curPlane = 0;
		prePlane=0;
		planeAnima = planeAnima1[0];
		// The counters start equal to the real values, so ChangeCoins and ChangeDiamond show no
		// counting on entry.
		curCoins = UIManager.golds ;
		coinsLabel.text = "c" + curCoins ;
		curDiamonds = UIManager.diamond ;
		diamondLabel.text = "d" + UIManager.diamond ;
		UIManager.pcPosition = pcPosition ;


		// Gap means levels still missing until full; 5 - gap is the index of the next step's price
		// in Damonds.
		int gapFire = PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc [curPlane].fireAtt;
		int gapDodge = PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc [curPlane].dodgeAtt;
		int gapArmor = PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc [curPlane].armorAtt;
		
		// Runs only when gap is at least 1, that is, when the attribute is not full. For example,
		// gapFire 2 reads Damonds[3] and shows it times 1000 as gold and as-is as diamonds.
		if (5 - gapFire <= 4) {
			upLabel01.text = "c" + ((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gapFire])*1000 + "ord" + ((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gapFire]);
		}
		if (5 - gapDodge <= 4) {
			upLabel02.text = "c" + ((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gapDodge])*1000 + "ord" + ((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gapDodge]);
		}
		if (5 - gapArmor <= 4) {
			upLabel03.text = "c" + ((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gapArmor])*1000 + "ord" + ((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gapArmor]);
		}
		// Once the guide is done, this finds the first locked plane and acts as if its ring was
		// clicked. For example, planeUnlock {1,1,0,0} sends "blueRing3", which selects plane 2.
		// For i = 0 the ring case does nothing, because curPlane is already 0.
		if (UIManager.isGuideFinished == 1) {
			for (int i = 0; i < UIManager.planeUnlock.Length; i++) {
				if (UIManager.planeUnlock [i] == 0) {
					string goalRing = "blueRing" + (i + 1);
					print (goalRing);
					// Clearing the lock is required here, or ButtonMessage would return at once
					// because of the lock set above.
					UIManager.isClickButton = false;
					ButtonMessage (goalRing);
					return;
				}		
				
			}
		}

	}
	
	/// <summary>
	/// Writes the same diamond price into every PowerfulUpgradeLabel, chosen by curPlane as 10, 40,
	/// 60 or 100; these match the amounts that upPowerfull charges.
	/// </summary>
	private void PowerfullText(){
		switch (curPlane) {
		case 0:
			for(int i = 0 ; i < this.PowerfulUpgradeLabel.Length ; i++){
				this.PowerfulUpgradeLabel[i].text = "d" + (10);
			}
			break;
		case 1:
			for(int i = 0 ; i < this.PowerfulUpgradeLabel.Length ; i++){
				this.PowerfulUpgradeLabel[i].text = "d" + (40);
			}
			break;
		case 2:
			for(int i = 0 ; i < this.PowerfulUpgradeLabel.Length ; i++){
				this.PowerfulUpgradeLabel[i].text = "d" + (60);
			}
			break;
		case 3:
			for(int i = 0 ; i < this.PowerfulUpgradeLabel.Length ; i++){
				this.PowerfulUpgradeLabel[i].text = "d" + (100);
			}
			break;
		}
	}
	/// <summary>
	/// Runs each time the object becomes active (the first time before Start, while curPlane is
	/// still 0). It registers this screen with UIManager, redraws the buy button and attributes
	/// (ChangeAtt also saves), hides return1 and re-arms Confirm.
	/// </summary>
	void OnEnable()
	{
		UIManager.UIManagerScript.mainUIState = UIManager.UISTATE.SelectPlane ;
		ChangeBuyButton();
		ChangeAtt();
		return1.SetActive(false);
		canConfirm = true;
	}

	/// <summary>
	/// iTween calls this by name as its onupdate callback, so renaming it breaks the Confirm fade.
	/// </summary>
	void fadeOutFounction(float p){
		fadeOutValue = p;
	}

	/// <summary>
	/// Called every frame from Update while FadeOutFlag is set, which pushes the latest tween value
	/// into the shader.
	/// </summary>
	void fadeOut(){
		selectPlaneMaterial.SetFloat("_Value",fadeOutValue);
	}

	/// <summary>
	/// Tweens a value linearly from 2 to 0 over one second; when it finishes, iTween calls
	/// itweenStartComplete by name.
	/// </summary>
	void itweenStart(){

		iTween.ValueTo(gameObject, iTween.Hash("from",2, "to",0, "time",1f, "easetype",iTween.EaseType.linear, "onupdate","fadeOutFounction", "oncomplete","itweenStartComplete"));
	}
	/// <summary>
	/// Ends the Confirm fade: hides the plane models, keeps clicks blocked, stores the chosen plane
	/// in PCManager and switches the menu to level selection.
	/// </summary>
	void itweenStartComplete(){
		pcPosition.gameObject.SetActiveRecursively(false);
		UIManager.isClickButton = true;
		PCManager.PCManagerScript.currentPC = curPlane;
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectLevels);
	}



	/// <summary>
	/// Every frame, handles keys, spins the ring and model, advances the counters and runs the
	/// state switch.
	/// </summary>
	void Update()
	{

		// Escape counts only when no shop, billing or function popup clone exists, looked up by
		// object name. It closes the upgrade panel when that panel has focus, and otherwise leaves
		// the screen.
		if(Input.GetKeyDown(KeyCode.Escape)&& GameObject.Find("Shop(Clone)") == null && GameObject.Find("Billing_new2(Clone)") == null && GameObject.Find("FunctionEnable(Clone)") == null){
			if(UIManager.UIFocus == "UpAtt"){
				ButtonMessage("Return1");
			}else if(UIManager.UIFocus == "selectPlane"){
				ButtonMessage("Return");
			}
			
			Debug.Log ("DBG : ");
		}
		
		// Pressing Z makes the first full-effect sprite opaque.
		if (Input.GetKeyDown (KeyCode.Z)) {
			this.instensifyFullArrange[0].color=new Color(1,1,1,1);
		}
		if(FadeOutFlag){
			fadeOut();
		}
		// The ring turns at 50 degrees per second clockwise around z while rotation is on; for
		// locked planes the setter has already snapped it upright.
		if (IsSelectRingRotate) {
			this.selectRing.Rotate (new Vector3 (0, 0, -50 * Time.deltaTime));
		}
		pc_Rotation ();
		// Pressing A adds 10000 gold through UIManager.AddGold, and ChangeCoins then counts the
		// label up to the new total.
		if (Input.GetKeyDown (KeyCode.A)) {
			UIManager.AddGold(10000);
		}
		spriteFit();
		AddSpriteFlash();
		ChangeCoins();
		ChangeDiamond();
		switch(state){
		case -1:
			// CheckUIAnima always returns true, so state -1 lasts exactly one frame.
			if(CheckUIAnima())
			{
				panel.localScale = Vector3.one ;
				// A zero-delay Invoke schedules NameAnimaPlay, which sets playNameAnima so that
				// NameAnima starts filling plane 0's name.
				Invoke("NameAnimaPlay",0);
				state = 0;
				UIManager.isClickButton = false ;
			}
			break;
		case 0:
			NameAnima();
			if(CheckUIAnima())
			{
				// Because CheckUIAnima is always true, the click lock is released every frame in
				// state 0, so a lock set by a ButtonMessage handler lasts only until this object's
				// next Update.
				UIManager.isClickButton = false ;
			}
			// Redrawn every frame so that the buy sprite and lock icon follow planeUnlock even
			// when another screen changes it.
			ChangeBuyButton();
			break;
		case 1:
			break;

		case 2:
			break;
		}
	}

	/// <summary>
	/// Opens or closes the attribute upgrade panel. The caller sets UIFocus first: Buy sets
	/// "UpAtt", which takes the else branch (open), and Return1 sets "selectPlane", which takes the
	/// first branch (close). Both branches refresh the full effects and cost labels and then Toggle
	/// the tween, so opening and closing must alternate to keep the panel and its blocker in step.
	/// </summary>
	void AttPanel(){
		if(UIManager.UIFocus == "selectPlane"){
			instensifyFullEffect(1);
			instensifyFullEffect(2);
			instensifyFullEffect(3);
			upAttText(1);
			upAttText(2);
			upAttText(3);
			attPanelTP.Toggle();
			attBlackSprite.enabled = false ;
            attBlockCollider.enabled = false;
			return1.SetActive(false);
			// Re-anchors the package object to the left; AnimaFinish's Buy branch moves it to the
			// bottom.
			packageObj.GetComponent<UIAnchor>().side= UIAnchor.Side.Left;
			packageObj.GetComponent<UIAnchor>().relativeOffset= new Vector2(0.3f,-0.2f);
			NGUITools.SetActive(buttonObj[0],true);
			NGUITools.SetActive(buttonObj[1],true);
		}
		else{
			instensifyFullEffect(1);
			instensifyFullEffect(2);
			instensifyFullEffect(3);
			upAttText(1);
			upAttText(2);
			upAttText(3);
			attPanelTP.Toggle();
			// While the panel is open, the black sprite and its collider cover the rest of the
			// screen.
			attBlackSprite.enabled = true ;
            attBlockCollider.enabled = true;
			NGUITools.SetActive(buttonObj[0],false);
			NGUITools.SetActive(buttonObj[1],false);

		}
	}

	/// <summary>
	/// Counts the gold label toward UIManager.golds. The timer grows by deltaTime times the
	/// remaining difference, and each time it passes 1 the value moves by a tenth of the difference
	/// (at least 1), is clamped, and the timer resets. For example, 1000 gold behind at 60 fps adds
	/// about 16.7 per frame, so it steps every frame by 100, then 90, and so on, while a 5-gold gap
	/// steps once every 0.2 s.
	/// </summary>
	void ChangeCoins()
	{
		if(curCoins != UIManager.golds)
		{
			if(curCoins < UIManager.golds)
			{
				coinsTime += Time.deltaTime * (UIManager.golds - curCoins);
				if(coinsTime > 1){
					coinsStep = (UIManager.golds - curCoins) / 10 ;
					if(coinsStep < 1){
						coinsStep = 1 ;
					}
					curCoins += coinsStep;
					if(curCoins >= UIManager.golds){
						curCoins = UIManager.golds ;
					}
					coinsTime = 0 ;

					coinsLabel.text = "c"+curCoins;
				}

			}
			else
			{
				// The same counting in the other direction when gold was spent; the clamp keeps it
				// from overshooting below the target.
				coinsTime += Time.deltaTime * (curCoins - UIManager.golds);
				if(coinsTime > 1){
					coinsStep = (curCoins - UIManager.golds) / 10 ;
					if(coinsStep < 1){
						coinsStep = 1 ;
					}
					curCoins -= coinsStep;
					if(curCoins <= UIManager.golds){
						curCoins = UIManager.golds ;
					}
					coinsTime = 0 ;

					coinsLabel.text = "c"+curCoins;
				}

			}
		}
		else
		{
		}
	}

	/// <summary>
	/// Counts the diamond label toward UIManager.diamond with the same timer and tenth-step rule as
	/// ChangeCoins.
	/// </summary>
	void ChangeDiamond()
	{
		if(curDiamonds != UIManager.diamond)
		{
			if(curDiamonds < UIManager.diamond)
			{
				DiamondsTime += Time.deltaTime * (UIManager.diamond - curDiamonds);
				if(DiamondsTime > 1){
					diamondsStep = (UIManager.diamond - curDiamonds) / 10 ;
					if(diamondsStep < 1){
						diamondsStep = 1 ;
					}
					curDiamonds += diamondsStep;
					if(curDiamonds >= UIManager.diamond){
						curDiamonds = UIManager.diamond ;
					}
					DiamondsTime = 0 ;

					diamondLabel.text = "d"+curDiamonds;
				}
				
			}
			else
			{
				DiamondsTime += Time.deltaTime * (curDiamonds - UIManager.diamond);
				if(DiamondsTime > 1){
					diamondsStep = (curDiamonds - UIManager.diamond) / 10 ;
					if(diamondsStep < 1){
						diamondsStep = 1 ;
					}
					curDiamonds -= diamondsStep;
					if(curDiamonds <= UIManager.diamond){
						curDiamonds = UIManager.diamond ;
					}
					DiamondsTime = 0 ;
					
					diamondLabel.text = "d"+curDiamonds;
				}
				
			}
		}
		else
		{
		}
	}

	/// <summary>
	/// Flips changeAdd every 0.3 s of accumulated frame time.
	/// </summary>
	void AddSpriteFlash()
	{
		addTime += Time.deltaTime ;
		if(addTime > 0.3f){
			addTime = 0 ;
			changeAdd = !changeAdd ;
		}
	}


	/// <summary>
	/// Fills the Line sprite from 0 to 1 over 0.8 s through the lineCrossValue callback; ChangeAtt
	/// starts it for unlocked planes.
	/// </summary>
	void startCross(){
		iTween.ValueTo(gameObject, iTween.Hash("from",0, "to",1, "time",0.8f, "onupdate","lineCrossValue"));
	}

	void lineCrossValue(float v){
		Line.fillAmount = v ;
	}

	/// <summary>
	/// Turning rotation off also resets the ring to identity rotation, so a locked plane shows an
	/// upright, still ring.
	/// </summary>
	private bool IsSelectRingRotate {
		get {
			return this.isSelectRingRotate;
		}
		set {
			if(!value){
				selectRing.rotation = Quaternion.identity ;
			}
			isSelectRingRotate = value;
		}
	}

	/// <summary>
	/// Redraws everything tied to curPlane: unlock or lock controls, add buttons, level pips, bar
	/// fills and shine markers, and finally saves through UIManager. Attribute levels run up to 10,
	/// and bars are level / 10.
	/// </summary>
	void ChangeAtt()
	{
		
		// An unlocked plane gets the fill line, the spinning ring, the upgrade button and an
		// active Go collider; a locked plane gets the unlock button and collider instead.
		if(UIManager.planeUnlock[curPlane] == 1){
			startCross();
			IsSelectRingRotate = true ;
			NGUITools.SetActive(BuyButton,true);
			NGUITools.SetActive(Deblocking,false);
			deblockingBoxCollider.enabled = false ;
			continueBoxCollider.enabled = true ;
			NGUITools.SetActive(Go,true);
		}
		else
		{
					
			IsSelectRingRotate = false ;
			NGUITools.SetActive(BuyButton,false);
			NGUITools.SetActive(Deblocking,true);
			// When that flag is 1 and the player holds fewer diamonds than the plane's diamond
			// price, this opens the unlock flow at once through the Deblocking case of
			// ButtonMessage. That call does nothing while the click lock is set.
			if(UIManager.ActiveLevel2 ==1){
				if(UIManager.diamond < damond[curPlane]){
					ButtonMessage("Deblocking");

				}
			}
			deblockingBoxCollider.enabled = true ;
			continueBoxCollider.enabled = false ;
			NGUITools.SetActive(Go,false);

		}
		// Each add button is shown only while its attribute is below its full value.
		if(PCManager.PCManagerScript.pc[curPlane].fireAtt < PCManager.PCManagerScript.pc[curPlane].fireAttFull){
			NGUITools.SetActive(addAttButton[0],true);
		}else{
			NGUITools.SetActive(addAttButton[0],false);
		}
		
		if(PCManager.PCManagerScript.pc[curPlane].dodgeAtt < PCManager.PCManagerScript.pc[curPlane].dodgeAttFull ){
			NGUITools.SetActive(addAttButton[1],true);
		}else{
			NGUITools.SetActive(addAttButton[1],false);
		}
		
		if(PCManager.PCManagerScript.pc[curPlane].armorAtt < PCManager.PCManagerScript.pc[curPlane].armorAttFull ){
			NGUITools.SetActive(addAttButton[2],true);
		}else{
			NGUITools.SetActive(addAttButton[2],false);
		}

		for(int i = 0 ; i < upSprite01.Length ; i ++){
			if(i < upSprite01.Length - 10 * (PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt)){
				upSprite01[i].enabled = true;
			}
			else{
				upSprite01[i].enabled = false ;
			}
		}
		for(int i = 0 ; i < upSprite02.Length ; i ++){
			if(i < upSprite02.Length - 10 * (PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt)){
				upSprite02[i].enabled = true;
			}
			else{
				upSprite02[i].enabled = false ;
			}
		}
		for(int i = 0 ; i < upSprite03.Length ; i ++){
			if(i < upSprite03.Length - 10 * (PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt)){
				upSprite03[i].enabled = true;
			}
			else{
				upSprite03[i].enabled = false ;
			}
		}
		// For example, fireAtt 7 gives a fill of 0.7, and the shine marker goes to 0.7 * 220 + 2 =
		// 156.
		fire.fillAmount = PCManager.PCManagerScript.pc[curPlane].fireAtt / 10f;
		dodge.fillAmount = PCManager.PCManagerScript.pc[curPlane].dodgeAtt / 10f;
		armor.fillAmount = PCManager.PCManagerScript.pc[curPlane].armorAtt / 10f;

		if (fire.fillAmount >= 1f && dodge.fillAmount >= 1f && armor.fillAmount >= 1f) {
			NGUITools.SetActive (PowerfulUpgradeObj, true);
		} else {
			NGUITools.SetActive (PowerfulUpgradeObj, true);
		}
		// When all three bars are full, the markers are hidden and every pip is lit.
		if (fire.fillAmount >= 1.0f && dodge.fillAmount >= 1.0f && armor.fillAmount >= 1.0f) {
			NGUITools.SetActive(shine[0].gameObject,false);
			NGUITools.SetActive(shine[1].gameObject,false);
			NGUITools.SetActive(shine[2].gameObject,false);
			for(int i = 0 ; i < upSprite01.Length ; i ++){
				upSprite01[i].enabled = true;
			}
			for(int i = 0 ; i < upSprite02.Length ; i ++){
				upSprite02[i].enabled = true;
			}
			for(int i = 0 ; i < upSprite03.Length ; i ++){
				upSprite03[i].enabled = true;
			}
		}
		else{
			NGUITools.SetActive(shine[0].gameObject,true);
			NGUITools.SetActive(shine[1].gameObject,true);
			NGUITools.SetActive(shine[2].gameObject,true);
			shine[0].localPosition= new Vector3(fire.fillAmount * 220 + 2,0,0);
			shine[1].localPosition= new Vector3(dodge.fillAmount * 220 + 2,0,0);
			shine[2].localPosition= new Vector3(armor.fillAmount * 220 + 2,0,0);

			// A pip is lit when its index is below 5 - gap. For example, gap 2 lights pips 0 to 2,
			// and a gap of 5 or more lights none.
			for (int i = 0; i < upSprite01.Length; i++) {
				if (i < 5 - (PCManager.PCManagerScript.pc [curPlane].fireAttFull - PCManager.PCManagerScript.pc [curPlane].fireAtt)) {
					upSprite01 [i].enabled = true;
				} else {
					upSprite01 [i].enabled = false;
				}
			}
			for (int i = 0; i < upSprite02.Length; i++) {
				if (i < 5 - (PCManager.PCManagerScript.pc [curPlane].dodgeAttFull - PCManager.PCManagerScript.pc [curPlane].dodgeAtt)) {
					upSprite02 [i].enabled = true;
				} else {
					upSprite02 [i].enabled = false;
				}
			}
			for (int i = 0; i < upSprite03.Length; i++) {
				if (i < 5 - (PCManager.PCManagerScript.pc [curPlane].armorAttFull - PCManager.PCManagerScript.pc [curPlane].armorAtt)) {
					upSprite03 [i].enabled = true;
				} else {
					upSprite03 [i].enabled = false;
				}
			}
		}
		// Saving here means every path that calls ChangeAtt, including OnEnable and plane
		// switches, persists the current data.
		UIManager.UIManagerScript.SaveData();
	}

	bool CheckUIAnima()
	{
		return true ;
	}

	void NameAnimaPlay()
	{
		playNameAnima = true ;
	}

	/// <summary>
	/// For an unlocked plane, shows the upgrade sprite and hides the lock. Otherwise it shows the
	/// buy sprite, the lock and a price label of the form "c" + gold + "ord" + diamonds; plane 2,
	/// for example, gives "c150000ord100".
	/// </summary>
	void ChangeBuyButton()
	{
		if(UIManager.planeUnlock[curPlane] == 1){
			buySprite.ChangeSprite("qianghua_1",new Vector3(235,81,1));
			NGUITools.SetActive(lockObj,false);
		}
		else{
			planePrice.text = "c" + price[curPlane] + "ord" + damond[curPlane];
			buySprite.ChangeSprite("goumai_1",new Vector3(235,81,1));
			NGUITools.SetActive(lockObj,true);

		}
	}






	/// <summary>
	/// Two phases controlled by nameAnimaRewind. Filling adds 4.5 * deltaTime to amount, so about
	/// 0.22 s to reach 1; it applies that to the current plane's two sprites, zeroes the other
	/// planes, and at 1 arms the rewind and stops. The next playback first drains any name whose
	/// name[0] is still above 0, returning each frame, and only then resets amount so that filling
	/// starts on the following frame.
	/// </summary>
	void NameAnima()
	{
		if(!playNameAnima)
			return ;
		if(nameAnimaRewind)
		{
			for(int i = 0 ; i < planeName.Length ; i ++ )
			{
				if(planeName[i].name[0].fillAmount > 0)
				{
					planeName[i].name[0].fillAmount -= Time.deltaTime * 4.5f ;
					planeName[i].name[1].fillAmount -= Time.deltaTime * 4.5f ;
					return ;
				}
			}
			nameAnimaRewind = false;
			amount = 0;
		}
		else
		{
			amount += Time.deltaTime * 4.5f ;
			if(amount >= 1)
			{
				amount = 1;
				nameAnimaRewind = true;
				playNameAnima = false ;
				
			}
			planeName[curPlane].name[0].fillAmount = amount ;
			planeName[curPlane].name[1].fillAmount = amount ;
			for(int i = 0 ; i < planeName.Length ; i ++ )
			{
				if(i != curPlane)
				{
					planeName[i].name[0].fillAmount = 0;
					planeName[i].name[1].fillAmount = 0;
				}
			}
		}
		
	}

	/// <summary>
	/// Refreshes the panel for the new curPlane through ChangeAtt.
	/// </summary>
	void ChangePlane(bool Rewind)
	{
		ChangeAtt();
	}

	void ShowPlane()
	{
		pcPosition.gameObject.SetActiveRecursively(true);
	}

	/// <summary>
	/// Finishes the action named in curButton: Confirm goes to level selection, Return1 shows the
	/// model again and redraws the bars and markers, Return destroys the screen and goes back to
	/// the start menu, and Buy shows return1 and anchors the package object at the bottom. It
	/// always releases the click lock and clears curButton at the end.
	/// </summary>
	void AnimaFinish()
	{
		if(curButton == "init")
		{
			UIManager.isClickButton = false ;
		}
		if(curButton == "Confirm")
		{
			Debug.Log ("DBG : aa");
			pcPosition.gameObject.SetActiveRecursively(false);
			UIManager.isClickButton = true ;
			PCManager.PCManagerScript.currentPC = curPlane;
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectLevels);
		}
		if(curButton == "Return1")
		{
			this.labelPlane.enabled = true; 
			pcPosition.gameObject.SetActiveRecursively(true);
				fire.fillAmount = PCManager.PCManagerScript.pc[curPlane].fireAtt / 10f;
				dodge.fillAmount = PCManager.PCManagerScript.pc[curPlane].dodgeAtt / 10f;
				armor.fillAmount = PCManager.PCManagerScript.pc[curPlane].armorAtt / 10f;
			if (fire.fillAmount >= 1.0f && dodge.fillAmount >= 1.0f && armor.fillAmount >= 1.0f) {
				NGUITools.SetActive(shine[0].gameObject,false);
				NGUITools.SetActive(shine[1].gameObject,false);
				NGUITools.SetActive(shine[2].gameObject,false);
			}
			else{
				NGUITools.SetActive(shine[0].gameObject,true);
				NGUITools.SetActive(shine[1].gameObject,true);
				NGUITools.SetActive(shine[2].gameObject,true);
				shine[0].localPosition= new Vector3(fire.fillAmount * 220 + 2,0,0);
				shine[1].localPosition= new Vector3(dodge.fillAmount * 220 + 2,0,0);
				shine[2].localPosition= new Vector3(armor.fillAmount * 220 + 2,0,0);
			}

		}
		if(curButton == "Return")
		{
			Destroy(gameObject);
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.WaitStart);
		}
		if(curButton == "Buy")
		{

				return1.SetActive(true);
				packageObj.GetComponent<UIAnchor>().side= UIAnchor.Side.Bottom ;
				packageObj.GetComponent<UIAnchor>().relativeOffset= new Vector2(0.1f,0.15f);


		}
		UIManager.isClickButton = false ;
		curButton = string.Empty;
	}
	/// <summary>
	/// Switches to plane i by sliding number labels. The outgoing label moves 5 units left of where
	/// it stands; the incoming one starts 5 units right of the outgoing label's spot and ends on
	/// that spot, both over 0.3 s. Positions are read before Reset and Play, so they are the
	/// resting positions. Only the outgoing tween reports completion, to CanSelectPlane, which
	/// re-enables ring clicks. PCManager.currentPC is updated at once.
	/// </summary>
	void movePlane(int i){
		iscanSelectPlane=false;
		this.prePlane = this.curPlane;
		this.pcNum [prePlane].from = pcNum [prePlane].transform.localPosition;
		this.pcNum [prePlane].to = new Vector3 (pcNum [prePlane].transform.localPosition.x - 5f, pcNum [prePlane].transform.localPosition.y, pcNum [prePlane].transform.localPosition.z);
		this.curPlane = i;

		PCManager.PCManagerScript.currentPC= curPlane;
		this.pcNum [curPlane].from = new Vector3 (pcNum [prePlane].transform.localPosition.x + 5f, pcNum [prePlane].transform.localPosition.y, pcNum [prePlane].transform.localPosition.z);
		this.pcNum [curPlane].to = pcNum [prePlane].transform.localPosition;
		pcNum[prePlane].duration = 0.3f;
		pcNum[curPlane].duration = 0.3f;

		this.pcNum [prePlane].Reset ();
		this.pcNum [curPlane].Reset ();
		this.pcNum [prePlane].eventReceiver = this.gameObject;
		this.pcNum [prePlane].callWhenFinished = "CanSelectPlane";
		this.pcNum [prePlane].Play (true);
		this.pcNum [curPlane].Play (true);



		this.playNameAnima = true;
	}
	/// <summary>
	/// Public because the TweenPosition calls it by name through callWhenFinished.
	/// </summary>
	public void CanSelectPlane(){
		this.iscanSelectPlane = true;	
	}
	/// <summary>
	/// Logs the first full-effect sprite's color before and after forcing it opaque.
	/// </summary>
	void test(){
		Debug.Log(this.instensifyFullArrange[0].color);
		this.instensifyFullArrange[0].color = new Color (1f, 1f, 1f, 1f);
		Debug.Log(this.instensifyFullArrange[0].color);
	}
	/// <summary>
	/// Recolors the two sprites that belong to attribute i and leaves the others untouched. With
	/// six sprites, i = 1 picks j = 0 and j = 3 ((3 + 1) % 3 = 1), i = 2 picks 1 and 4, and i = 3
	/// picks 2 and 5 ((5 + 1) % 3 = 0). When judge is true (attribute full), the first is opaque
	/// and the second at 0.2 alpha; when it is false, the first is invisible and the second opaque.
	/// </summary>
	void transparencyArrange(bool judge ,int i){
		if (judge) {
			for (int j = 0; j < this.instensifyFullArrange.Length; j++) {
				if (j <= 2 && j == i - 1) {
					this.instensifyFullArrange [j].color = new Color (1, 1, 1, 1);
				} else if (j >= 3 && (j + 1) % 3 == i && i != 3) {
					this.instensifyFullArrange [j].color = new Color (1, 1, 1, 0.2f);
				} else if (j >= 3 && (j + 1) % 3 == 0 && i == 3) {
					this.instensifyFullArrange [j].color = new Color (1, 1, 1, 0.2f);
				} 
			}
		} else {
			for (int j = 0; j < this.instensifyFullArrange.Length; j++) {
				if (j <= 2 && j == i - 1) {
					this.instensifyFullArrange [j].color = new Color (1, 1, 1, 0f);
				} else if (j >= 3 && (j + 1) % 3 == i && i != 3) {
					this.instensifyFullArrange [j].color = new Color (1, 1, 1, 1f);
				} else if (j >= 3 && (j + 1) % 3 == 0 && i == 3) {
					this.instensifyFullArrange [j].color = new Color (1, 1, 1, 1f);
				} 
			}
		}
	}

	/// <summary>
	/// Passes judge = true when the attribute has reached or passed its full value (gap &lt;= 0),
	/// and false otherwise.
	/// </summary>
	void instensifyFullEffect(int i){
		switch (i) {
		case 1:
			if(PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt <= 0){
				transparencyArrange(true ,i);
			}
			else{
				transparencyArrange(false,i);
			}
			break;
		case 2:
			if(PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt <= 0){
				transparencyArrange(true ,i);
			}
			else{
				transparencyArrange(false,i);
			}
			break;
		case 3:
			if(PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt <= 0){
				transparencyArrange(true ,i);
			}
			else{
				transparencyArrange(false,i);
			}
			break;
		}
	}
	/// <summary>
	/// Central handler for every named button. It prints the name, ignores it while the click lock
	/// is set, and stores it in curButton before the switch, so the name is recorded even when the
	/// matching case does nothing.
	/// </summary>
	void ButtonMessage( string name)
	{
		print(name);
		if(UIManager.isClickButton)
			return ;
		curButton = name ;
		switch (curButton) {
		// With ActiveLevel2 at 1, this hides the models and opens billing in state 3. Otherwise it
		// opens the functionEnable popup under the UI root at z -560 and stops.
		case "package":
				if(UIManager.ActiveLevel2 == 1){
					pcPosition.gameObject.SetActiveRecursively(false);
					UIManager.BillingState = 3;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				}
				else{
					if(functionEnable){
						GameObject obj = (GameObject)GameObject.Instantiate(functionEnable);
						obj.transform.parent = UIManager.UIManagerScript.uiParent;
						obj.transform.localScale=Vector3.one;
						obj.transform.localPosition=Vector3.zero+new Vector3(0,0,-560);
					}
					return ;
				}
			break;
		// Ring clicks are ignored for the plane already shown and while a number slide is running.
		// Each ring sets its description, moves the ring under its slot (x -181.9, -58.44, 56.93,
		// 182.93 at y -59.4), switches with movePlane and redraws with ChangeAtt.
		case "blueRing1":
			if (curPlane != 0 &&iscanSelectPlane) {
				this.labelPlane.transform.localPosition=new Vector3(-3,11,0);
				this.labelPlane.text = "[00ffde]专为神鹰特攻队而设计的特别战斗机";
				this.selectRing.localPosition = new Vector3 (-181.9f, -59.4f, 0);
				this.movePlane (0);
				ChangeAtt ();
			}
			break;
		case "blueRing2":
			if ( curPlane != 1&&iscanSelectPlane) {
				this.labelPlane.transform.localPosition=new Vector3(-3,11,0);
				this.labelPlane.text = "[00ffde]波音联合研制的单火双发高隐性第五代战斗机";
				this.selectRing.localPosition = new Vector3 (-58.44f, -59.4f, 0f);
				this.movePlane (1);
				ChangeAtt ();
			}
			break;
		case "blueRing3":
			if ( curPlane != 2&&iscanSelectPlane) {
				this.labelPlane.transform.localPosition=new Vector3(-3,11,0);
				this.labelPlane.text = "[00ffde]二次世界大战服役于美国海军的舰载机";
				this.selectRing.localPosition = new Vector3 (56.93f, -59.4f, 0);
				this.movePlane (2);
				ChangeAtt ();
			}
			break;
		case "blueRing4":
			if ( curPlane != 3&&iscanSelectPlane) {
				this.labelPlane.transform.localPosition=new Vector3(-3,11,0);
				this.labelPlane.text = "[00ffde]带隐身色彩的夜间战斗机，载弹10吨";
				this.selectRing.localPosition = new Vector3 (182.93f, -59.4f, 0);
				this.movePlane (3);
				ChangeAtt ();
			}
			break;
		// Moves to the next index, up to 3, and slides the model 2000 units right over 0.3 s at z
		// -20. The clicks and arrow stay locked until that tween calls closeIsClick. This path
		// does not run movePlane, so the number labels and PCManager.currentPC are left as they
		// are. PowerfullText runs even when already at the last plane.
		case "HintArrowsL":
			if(UIManager.UIFocus == "selectPlane"){
				if(canClickArrow){
					if(curPlane < 3)
					{
						UIManager.isClickButton = true;
						this.canClickArrow=false;
						curPlane++ ;
						ChangePlane(false);
						playNameAnima = true ;
						TweenPosition.Begin(pcPosition.gameObject, 0.3f, new Vector3(pcPosition.localPosition.x+2000,pcPosition.localPosition.y,-20));
							pcPosition.GetComponent<TweenPosition>().eventReceiver = gameObject;
							pcPosition.GetComponent<TweenPosition>().callWhenFinished = "closeIsClick";
					}
					PowerfullText();
				}
			}
			break;
		// The reverse of HintArrowsL: it moves to the previous index, down to 0, and slides the
		// model 2000 units left.
		case "HintArrowsR":
			if(UIManager.UIFocus == "selectPlane"){
				if(canClickArrow){
					if(curPlane > 0 )
					{
						UIManager.isClickButton = true;
						this.canClickArrow=false;
						curPlane -- ;
						ChangePlane(true);
						playNameAnima = true ;
						TweenPosition.Begin(pcPosition.gameObject, 0.3f, new Vector3(pcPosition.localPosition.x-2000,pcPosition.localPosition.y,-20));
							pcPosition.GetComponent<TweenPosition>().eventReceiver = gameObject;
							pcPosition.GetComponent<TweenPosition>().callWhenFinished = "closeIsClick";
					}
					PowerfullText();
				}
			}
			break;
		// Works only while the upgrade panel has focus; focus is restored before AttPanel so that
		// AttPanel takes its closing branch.
		case "Return1":
			if(UIManager.UIFocus == "UpAtt"){
				UIManager.UIFocus = "selectPlane";
				AttPanel();
			}
			break;
		// Destroy takes effect at the end of the frame, so the menu switch below still runs on
		// this object.
		case "Return":
			if(UIManager.UIFocus == "selectPlane"){
				state = 2 ;
				UIManager.isClickButton = true ;
				Destroy(gameObject);
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.WaitStart);
			}
			break;
		// Runs once per enable through canConfirm. FadeOutFlag makes Update feed the iTween value
		// into the shader, itweenStart ends in itweenStartComplete (which leaves for level
		// selection), and the scale tween on the start texture is replayed from its start.
		case "Confirm":
			if(UIManager.UIFocus == "selectPlane"){
			if(canConfirm==true)
				{
					canConfirm=false;
				UIManager.isClickButton = true ;
				this.FadeOutFlag=true;
				itweenStart();
				selectPlaneStart.gameObject.GetComponent<TweenScale>().Reset();	
				selectPlaneStart.gameObject.GetComponent<TweenScale>().Play(true);
				}
			}
			break;
		// With ActiveLevel2 at 0, both buttons only open the functionEnable popup. Otherwise, an
		// unlocked plane opens the upgrade panel. A locked plane is unlocked when LessGold(price)
		// returns true, then LessDiamond(damond) is tried, and if both fail billing opens.
		// BillingState is 2 when the diamond shortfall is at most 40 and 0 otherwise: plane 1 with
		// 10 diamonds needs 30 more and gets 2, while plane 3 with 50 needs 150 and gets 0.
		case "Deblocking":
		case "Buy":
			if(UIManager.ActiveLevel2 ==0){
				if(functionEnable){
					GameObject obj = (GameObject)GameObject.Instantiate(functionEnable);
					obj.transform.parent = UIManager.UIManagerScript.uiParent;
					obj.transform.localScale=Vector3.one;
					obj.transform.localPosition=Vector3.zero+new Vector3(0,0,-560);
				}
				return ;
			}
			if(UIManager.UIFocus == "selectPlane"){
			UIManager.isClickButton = true ;
			if(UIManager.planeUnlock[curPlane] == 1)
			{
					this.labelPlane.enabled =false; 
				UIManager.UIFocus = "UpAtt";
				AttPanel();
				PowerfullText();
			}
			else
			{
				if(UIManager.LessGold(price[curPlane]))
				{
					UIManager.planeUnlock[curPlane] = 1 ;
					ChangeBuyButton();
					ChangeAtt();
					UIManager.isClickButton = false;
					UIManager.UIManagerScript.SaveData();
				}
				else if(UIManager.LessDiamond(damond[curPlane]))
				{
					UIManager.planeUnlock[curPlane] = 1 ;
					ChangeBuyButton();
					ChangeAtt();
					UIManager.isClickButton = false;
					UIManager.UIManagerScript.SaveData();
				}
				else
				{
					pcPosition.gameObject.SetActiveRecursively(false);
					if(damond[curPlane] - UIManager.diamond <= 40){
						UIManager.BillingState = 2;
					}
					else
					{
						UIManager.BillingState = 0 ;
					}
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				}
			}
			}
			break;
		// With ActiveLevel2 at 1, this hides the models and opens the game shop; otherwise it
		// shows the same popup as package.
		case "Pay":
				if(UIManager.ActiveLevel2 == 1){
					UIManager.isClickButton = true ;
					pcPosition.gameObject.SetActiveRecursively(false);
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameShop);
				}
				else{
					if(functionEnable){
						GameObject obj = (GameObject)GameObject.Instantiate(functionEnable);
						obj.transform.parent = UIManager.UIManagerScript.uiParent;
						obj.transform.localScale=Vector3.one;
						obj.transform.localPosition=Vector3.zero+new Vector3(0,0,-560);
					}
					return ;
				}
			break;
		// Raises fire by one. A gap of 1 (the last step) or 2 is paid in diamonds through
		// LessDiamondS with AttLevel 5 or 4. Larger gaps cost attUpCoins[gap - 2] in gold, or that
		// amount / 1000 in diamonds; for example, gap 4 reads index 2, and 3000 gold is offered as
		// 3 diamonds. If neither can be paid, billing opens, with BillingState set to 2 only when
		// the diamond price is at most 40.
		case "UpGrade01":
			print("01010101");
			if(PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt == 1){
				this.LessDiamondS(1,5);
				break;
			}
			if(PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt == 2){
				this.LessDiamondS(1,4);
				break;
			}
			if(PCManager.PCManagerScript.pc[curPlane].fireAtt == 10 || PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt == 1){
				break;
			}
            int i1 = PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt-2;
			if(UIManager.LessGold(PCManager.PCManagerScript.pc[curPlane].attUpCoins[i1])){
				PCManager.PCManagerScript.pc[curPlane].fireAtt += 1;
				this.ChangeAtt();
				this.upAttText(1);

			}
			else if(UIManager.LessDiamond(PCManager.PCManagerScript.pc[curPlane].attUpCoins[i1]/1000)){
				PCManager.PCManagerScript.pc[curPlane].fireAtt += 1;
				this.ChangeAtt();
				this.upAttText(1);

			}
			else{
				if(PCManager.PCManagerScript.pc[curPlane].attUpCoins[i1]/1000 <= 40){
					UIManager.BillingState = 2;
				}
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				print("12124346");
				pcPosition.gameObject.SetActive(false);
			}
			if(PCManager.PCManagerScript.pc[curPlane].fireAtt >= PCManager.PCManagerScript.pc[curPlane].fireAttFull ){
			}
			break;
		// The same upgrade rules as UpGrade01, applied to dodge.
		case "UpGrade02":
			if(PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt == 1){
				this.LessDiamondS(2,5);
				break;
			}
			if(PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt == 2){
				this.LessDiamondS(2,4);
				break;
			}
			if(PCManager.PCManagerScript.pc[curPlane].dodgeAtt == 10 || PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt == 1){
				break;
			}
            int i2 = PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt-2;
			if(UIManager.LessGold(PCManager.PCManagerScript.pc[curPlane].attUpCoins[i2])){
				PCManager.PCManagerScript.pc[curPlane].dodgeAtt += 1;
				this.ChangeAtt();
				this.upAttText(2);
				
			}
			else if(UIManager.LessDiamond(PCManager.PCManagerScript.pc[curPlane].attUpCoins[i2]/1000)){
				PCManager.PCManagerScript.pc[curPlane].dodgeAtt += 1;
				this.ChangeAtt();
				this.upAttText(2);

			}
			else{
				if(PCManager.PCManagerScript.pc[curPlane].attUpCoins[i2]/1000 <= 40){
					UIManager.BillingState = 2;
				}
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				pcPosition.gameObject.SetActive(false);

			}
			if(PCManager.PCManagerScript.pc[curPlane].dodgeAtt >= PCManager.PCManagerScript.pc[curPlane].dodgeAttFull ){
			}
			break;
		// The same upgrade rules as UpGrade01, applied to armor; here the cost label is refreshed
		// before ChangeAtt.
		case "UpGrade03":
			if(PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt == 1){
				this.LessDiamondS(3,5);
				break;
			}
			if(PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt == 2){
				this.LessDiamondS(3,4);
				break;
			}
			if(PCManager.PCManagerScript.pc[curPlane].armorAtt == 10 || PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt == 1){
				break;
			}
            int i3 = PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt - 2;
			if(UIManager.LessGold(PCManager.PCManagerScript.pc[curPlane].attUpCoins[i3])){
				PCManager.PCManagerScript.pc[curPlane].armorAtt += 1;
				this.upAttText(3);
				this.ChangeAtt();
			}
			else if(UIManager.LessDiamond(PCManager.PCManagerScript.pc[curPlane].attUpCoins[i3]/1000)){
				PCManager.PCManagerScript.pc[curPlane].armorAtt += 1;
				this.upAttText(3);
				this.ChangeAtt();
			}
			else{
				if(PCManager.PCManagerScript.pc[curPlane].attUpCoins[i3]/1000 <= 40){
					UIManager.BillingState = 2;
				}
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				pcPosition.gameObject.SetActive(false);
			}
			if(PCManager.PCManagerScript.pc[curPlane].armorAtt >= PCManager.PCManagerScript.pc[curPlane].armorAttFull ){
			}
			break;
		// The instant upgrade to level 10 is offered only while the attribute is not already at
		// 10.
		case "PowerfulUpgrade1":
			if(PCManager.PCManagerScript.pc[curPlane].fireAtt != 10){
			this.upPowerfull(1);
			}
			break;
		case "PowerfulUpgrade2":
			if(PCManager.PCManagerScript.pc[curPlane].dodgeAtt != 10){
			this.upPowerfull(2);
			}
			break;
		case "PowerfulUpgrade3":
			if(PCManager.PCManagerScript.pc[curPlane].armorAtt != 10){
			this.upPowerfull(3);
			}
			break;
		case "PowerfulUpgrade":
			if(UIManager.activateTip == 0){
			}
			else
			{
			}
			break;




		}
    }
	/// <summary>
	/// Fills the cost label of attribute i from its gap, using index 5 - gap into Damonds. A gap of
	/// 3 or more shows gold (Damonds * 1000) plus diamonds, and a gap of 1 or 2 shows diamonds
	/// only, matching the diamond-only steps in LessDiamondS. For example, gap 3 with Damonds[2] =
	/// 5 gives "c5000ord5". A full attribute clears this label and its instant-upgrade label.
	/// </summary>
	void upAttText(int i){
		if (i == 1) {
			int gap = PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc [curPlane].fireAtt;
			if(5-gap <= 2){
				upLabel01.text = "c"+((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5-gap])*1000+"ord"+((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5-gap]);
			}else if(5-gap == 3 || 5-gap == 4){
				upLabel01.text = "d"+((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5-gap]);
			}
			if(gap <= 0){
				upLabel01.text = string.Empty;
				PowerfulUpgradeLabel[0].text = string.Empty;
			}
		}
		if (i == 2) {
			int gap = PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc [curPlane].dodgeAtt;
			if(5-gap <= 2){
				upLabel02.text = "c"+((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5-gap])*1000+"ord"+((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5-gap]);
			}else if(5-gap == 3 || 5-gap == 4){
				upLabel02.text = "d"+((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5-gap]);
			}
			if(gap <= 0){
				PowerfulUpgradeLabel[1].text = string.Empty;
				upLabel02.text = string.Empty;
			}
		}
		if (i == 3) {
			int gap = PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc [curPlane].armorAtt;
			if(5-gap <= 2){
				upLabel03.text = "c"+((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5-gap])*1000+"ord"+((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5-gap]);
			}else if(5-gap == 3 || 5-gap == 4){
				upLabel03.text = "d"+((int)PCManager.PCManagerScript.pc[curPlane].Damonds[5-gap]);
			}
			if(gap <= 0){
				upLabel03.text = string.Empty;
				PowerfulUpgradeLabel[2].text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Charges the per-plane diamond price (10, 40, 60, 100, the same values PowerfullText shows)
	/// and on success sets attribute i to 10 through PowerfulUpgradeMessage, saves, and redraws its
	/// label and effect. On failure it opens billing: planes 0 and 1 always use state 2, while
	/// planes 2 and 3 use 2 when the shortfall is under 40. For example, plane 3 with 70 diamonds
	/// is 30 short and gets 2.
	/// </summary>
	void upPowerfull(int i){
		switch(this.curPlane){
		case 0:
			if(UIManager.LessDiamond(10))
			{
				this.PowerfulUpgradeMessage("Positive",i);
				UIManager.UIManagerScript.SaveData();
				this.upAttText(i);
				this.instensifyFullEffect(i);
			}
			else
			{
				UIManager.BillingState = 2 ;
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				pcPosition.gameObject.SetActive(false);
			}
			break;
		case 1:
			if(UIManager.LessDiamond(40))
			{
				this.PowerfulUpgradeMessage("Positive",i);
				UIManager.UIManagerScript.SaveData();
				this.upAttText(i);
				this.instensifyFullEffect(i);
			}
			else
			{
				UIManager.BillingState = 2 ;
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				pcPosition.gameObject.SetActive(false);
			}
			break;
		case 2:
			if(UIManager.LessDiamond(60))
			{
				this.PowerfulUpgradeMessage("Positive",i);
				UIManager.UIManagerScript.SaveData();
				this.upAttText(i);
				this.instensifyFullEffect(i);
			}
			else
			{
				if(60-UIManager.diamond < 40){
					UIManager.BillingState = 2 ;
				}else{
					UIManager.BillingState = 0 ;
				}
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				pcPosition.gameObject.SetActive(false);
			}
			break;
		case 3:
			if(UIManager.LessDiamond(100))
			{
				this.PowerfulUpgradeMessage("Positive",i);
				UIManager.UIManagerScript.SaveData();
				this.upAttText(i);
				this.instensifyFullEffect(i);
			}
			else
			{
				if(100-UIManager.diamond < 40){
					UIManager.BillingState = 2 ;
				}else{
					UIManager.BillingState = 0 ;
				}
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				pcPosition.gameObject.SetActive(false);
			}
			break;
		}
	}

	/// <summary>
	/// The last upgrade step: lights pip 4 and sets attribute i to 10. The save at the top runs
	/// before the change, but ChangeAtt saves again afterwards, so the new level is stored.
	/// </summary>
	void FullAtt(int i){
		UIManager.UIManagerScript.SaveData();
		switch(i){
		case 1:
			this.upSprite01[4].enabled = true;
			PCManager.PCManagerScript.pc[curPlane].fireAtt = 10;
			break;
		case 2:
			this.upSprite02[4].enabled = true;
			PCManager.PCManagerScript.pc[curPlane].dodgeAtt = 10;
			break;
		case 3:
			this.upSprite03[4].enabled = true;
			PCManager.PCManagerScript.pc[curPlane].armorAtt = 10;
			break;
		}
		this.ChangeAtt();
		this.upAttText(i);
		this.instensifyFullEffect(i);
	}

	/// <summary>
	/// The step at gap 2: raises attribute i by one, lights pip 3, and saves again through
	/// ChangeAtt.
	/// </summary>
	void Level4Att(int i){
		UIManager.UIManagerScript.SaveData();
		switch(i){
		case 1:
			this.upSprite01[3].enabled = true;
			PCManager.PCManagerScript.pc[curPlane].fireAtt += 1;
			break;
		case 2:
			this.upSprite02[3].enabled = true;
			PCManager.PCManagerScript.pc[curPlane].dodgeAtt += 1;
			break;
		case 3:
			this.upSprite03[3].enabled = true;
			PCManager.PCManagerScript.pc[curPlane].armorAtt += 1;
			break;
		}
		this.ChangeAtt();
		this.upAttText(i);
	}

	/// <summary>
	/// Diamond-only upgrade steps. AttLevel 5 is the final step (gap 1) and costs 8, 30, 40 or 70
	/// by plane; AttLevel 4 (gap 2) costs 4, 10, 20 or 30. When a charge fails, billing opens with
	/// BillingState 2, except for plane 3's final step, which leaves BillingState as it was.
	/// </summary>
	void LessDiamondS(int i,int AttLevel){
		if(AttLevel == 5){
			switch(this.curPlane){
			case 0:
				if(UIManager.LessDiamond(8)){
					this.FullAtt(i);
				}
				else{
					UIManager.BillingState = 2 ;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
					pcPosition.gameObject.SetActive(false);
				}
				break;
			case 1:
				if(UIManager.LessDiamond(30)){
					this.FullAtt(i);
				}
				else{
					UIManager.BillingState = 2 ;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
					pcPosition.gameObject.SetActive(false);
				}
				break;
			case 2:
				if(UIManager.LessDiamond(40)){
					this.FullAtt(i);
				}
				else{
					UIManager.BillingState = 2 ;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
					pcPosition.gameObject.SetActive(false);
				}
				break;
			case 3:
				if(UIManager.LessDiamond(70)){
					this.FullAtt(i);
				}
				else{
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
					pcPosition.gameObject.SetActive(false);
				}
				break;
			}
		}
		if(AttLevel == 4){
			switch(this.curPlane){
			case 0:
				if(UIManager.LessDiamond(4)){
					this.Level4Att(i);
				}
				else{
					UIManager.BillingState = 2 ;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
					pcPosition.gameObject.SetActive(false);
				}
				break;
			case 1:
				if(UIManager.LessDiamond(10)){
					this.Level4Att(i);
				}
				else{
					UIManager.BillingState = 2 ;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
					pcPosition.gameObject.SetActive(false);
				}
				break;
			case 2:
				if(UIManager.LessDiamond(20)){
					this.Level4Att(i);
				}
				else{
					UIManager.BillingState = 2 ;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
					pcPosition.gameObject.SetActive(false);
				}
				break;
			case 3:
				if(UIManager.LessDiamond(30)){
					this.Level4Att(i);
				}
				else{
					UIManager.BillingState = 2 ;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
					pcPosition.gameObject.SetActive(false);
				}
				break;
			}
		}
	}

	/// <summary>
	/// On "Positive", reports achievement 4, sets attribute i to 10 and redraws. Achievement 7 is
	/// reported whenever all three attributes are at 10, whatever the result string.
	/// </summary>
	void PowerfulUpgradeMessage(string result,int i){
		if (result == "Positive") {
			UIManager.ChangeAchievement(4);
			if(i == 1){
				PCManager.PCManagerScript.pc[curPlane].fireAtt = 10;
			}
			if(i == 2){
				PCManager.PCManagerScript.pc[curPlane].dodgeAtt = 10;
			}
			if(i == 3){
				PCManager.PCManagerScript.pc[curPlane].armorAtt = 10;
			}
			this.ChangeAtt();
		}
		if(PCManager.PCManagerScript.pc[curPlane].armorAtt == 10 && PCManager.PCManagerScript.pc[curPlane].dodgeAtt == 10 && PCManager.PCManagerScript.pc[curPlane].fireAtt == 10){
			UIManager.ChangeAchievement(7);
		}
	}



	void PowerfulUpgradeMessage1(string result){
		if (result == "Positive") {
		}
	}
	void spriteFit(){
	}
	/// <summary>
	/// Called by name when an arrow's model slide ends; it re-enables button handling and the
	/// arrows.
	/// </summary>
	void closeIsClick(){
		UIManager.isClickButton = false;
		this.canClickArrow=true;	
	}
	/// <summary>
	/// Turns the current plane's model by 20 degrees per second around its forward axis; only the
	/// selected plane's transform turns.
	/// </summary>
	void pc_Rotation(){
		this.pcRotation[this.curPlane].Rotate(Vector3.forward,-20*Time.deltaTime);
	}
	void StartAnima(){

	}
	
}
