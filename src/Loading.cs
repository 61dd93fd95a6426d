/*
 * Loading screen for the next level. Start spins the icon, shows a random tip every second and
 * loads the next level's scene asynchronously. When loading ends, Load calls
 * ButtonMessage("Start"), which stops the tips and destroys this screen. It then opens either the
 * main menu, with the animation camera set to a fixed pose, or GameRun after UIManager.Init, and
 * restores the time scale.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public Transform load;
	private bool loadSucceeded;
	public GameObject startObj;
	public UISprite sprite_start;
	public UITexture texture_load;
	public TweenTransform[] move;
	
	public UITexture black;
	
	public UILabel textLabel;
	
	public string[] textString = new string[10];
	
	private AsyncOperation async;
	public TweenAlpha LoadOver;
	public string curButton = "init";
	void Awake()
	{
		black.color = Color.white;
		black.alpha = 0.25f;
	}
	void Start () {
		InvokeRepeating("ChangeText", 0, 1);
		UIManager.isClickButton = false;
		
		StartCoroutine(Load());
		
	}
	void ChangeText()
	{
		// The integer Random.Range excludes its upper bound, so i is 0 to 9 and textString needs
		// ten entries.
		int i = Random.Range(0, 10);
		textLabel.text = "[0cff00]" + textString[i];
	}
	
	void AnimaFinish(){
		
		if(curButton == "init"){
		}
		else if(curButton == "Start" && UIManager.UIFocus == "" && loadSucceeded){
			//多于十关进入关卡界面表演
			loadSucceeded = false;
			// e.g. curLevelID 9 means level 10, so it takes the main-menu branch; curLevelID 8
			// goes to GameRun.
			if(UIManager.curLevelID + 1 > 9)
			{
				Destroy(gameObject);
				UIManager.uiAnimaObj.SetActiveRecursively(true);
				Transform uiAnimaCamera = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").transform;
				uiAnimaCamera.position = new Vector3(-342.4666f,-303.0403f,-1037.841f);
				uiAnimaCamera.rotation = Quaternion.Euler(334.1082f,9.640488f,4.180994f);
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
			
			}else{
				UIManager.UIManagerScript.Init();
				Destroy(gameObject);
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameRun);
			}
			
			Time.timeScale = UIManager.UIManagerScript.scaleTime;
			UIManager.stopMove = false;
		}
	}
	
	void aaa(){
		Debug.Log("aaa");
	}
	
	void ButtonMessage(string name){
		curButton = name;
		// Clearing loadSucceeded makes a repeated "Start" do nothing.
		if(name == "Start" && loadSucceeded){
		CancelInvoke("ChangeText");
			loadSucceeded = false;
			if(UIManager.curLevelID + 1 > 9)
			{
				Destroy(gameObject);
				UIManager.uiAnimaObj.SetActiveRecursively(true);
				Transform uiAnimaCamera = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").transform;
				uiAnimaCamera.position = new Vector3(-342.4666f,-303.0403f,-1037.841f);
				uiAnimaCamera.rotation = Quaternion.Euler(334.1082f,9.640488f,4.180994f);
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
			}else{
				UIManager.UIManagerScript.Init();
				Destroy(gameObject);
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameRun);
			}
			Time.timeScale = UIManager.UIManagerScript.scaleTime;
			UIManager.stopMove = false;
		}
	}
	
	void Update()
	{
		// The spin uses scaled time, so it stops while timeScale is 0.
		load.Rotate(-Vector3.forward * Time.deltaTime * 500f);
	}

	
	IEnumerator Load(){
		// e.g. curLevelID 2 loads "GameScene03", and 9 loads "GameScene010".
		async = Application.LoadLevelAsync("GameScene0" + (UIManager.curLevelID + 1));
		yield return async;
		loadSucceeded = true;
		ButtonMessage("Start");
		UIManager.isClickButton = false;
	}
	
	IEnumerator Return(){
		async = Application.LoadLevelAsync("Null");
		yield return async;
		loadSucceeded = true;
		Time.timeScale = 0;
		NGUITools.SetActive(startObj,true);
	}
}
