/*
 * Main menu: Start sets ambient light, plays music 0, finds the shared UI animation object,
 * crossfades it to "MainMenuLoop", enables the tweens and locks buttons until AnimaFinish.
 * ButtonMessage handles the names "1" to "6" and "challenge". The screen buttons toggle the tweens
 * and let AnimaFinish open the matching screen; quit and challenge act at once, without the lock.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public UITweener[] anima;
	public UISprite musicSprite;
	private string curButton;
	private bool checkAnima ;
	
	private Animation uiAnima;
	
	public GameObject beauty;
	
	public GameObject moreGameObj;
	
	void Start () {
		// beauty stays hidden while openAllLevels is 1; Update rechecks this each frame.
		if( UIManager.openAllLevels == 1)
		{
			NGUITools.SetActive(beauty,false);
		}
		NGUITools.SetActive(moreGameObj, false);
		RenderSettings.ambientLight = new Color (0.64f, 0.64f, 0.64f, 1f);
		UIManager.UIManagerScript.PlayMusic(0);
		if(UIManager.uiAnimaObj == null){
			UIManager.uiAnimaObj = GameObject.FindGameObjectWithTag("UIAnimaTag");
		}
		uiAnima = UIManager.uiAnimaObj.GetComponent<Animation>();
		for (int i=0; i<anima.Length; i++)
			anima[i].enabled = true;
		uiAnima.CrossFade("MainMenuLoop");
		UIManager.isClickButton = true;
	}
	
	void Update()
	{
		if( UIManager.openAllLevels == 1)
		{
			NGUITools.SetActive(beauty,false);
		}
	}
	
	public void ChangeAnima()
	{
		UIManager.UIManagerScript.uiState = UIManager.UISTATE.MainMenu;
		// The last tween is left alone here and for button "2", and the settings branch of
		// AnimaFinish does not destroy the menu.
		for (int i=0; i<(anima.Length-1); i++)
			anima[i].Toggle();
	}
	
	void ChangeMusic(){
		
		if(UIManager.playMusic ){
			musicSprite.spriteName = "MusicOn";
		}else{
			musicSprite.spriteName = "MusicOff";
		}
		// The sprite follows playMusic as it is before PlayMusic(-1) runs.
		UIManager.UIManagerScript.PlayMusic(-1);
	}	
	
	void AnimaFinish(string name){
		// A finish reported with name "6" is ignored unless button "2" was clicked.
		if( curButton != "2" && name == "6")
			return;
		switch(curButton){
		case "1":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
			Destroy(gameObject);
			break;
		case "2":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameSetting);
			break;
		case "3":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameAchievement);
			Destroy(gameObject);
			break;
		case "4":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.About);
			Destroy(gameObject);
			break;
		case "5":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Help);
			Destroy(gameObject);
			break;
		}
		curButton = "";
		// This also ends the lock set in Start, once the intro tweens finish.
		UIManager.isClickButton = false;
		
	}
	
	void ButtonMessage(string name){
		if(UIManager.isClickButton)
		return;
		curButton = name;
		if(curButton == "2")
		{
			UIManager.isClickButton = true;

			for (int i=0; i<(anima.Length-1); i++)
				anima[i].Toggle();
		}
		else if( curButton == "1")
		{
			UIManager.isClickButton = true;
			for (int i=0; i<(anima.Length); i++)
				anima[i].Toggle();
		}else if( curButton == "3")
		{
			UIManager.isClickButton = true;
			for (int i=0; i<(anima.Length); i++)
				anima[i].Toggle();
		}else if( curButton == "4")
		{
			UIManager.isClickButton = true;
			for (int i=0; i<(anima.Length); i++)
				anima[i].Toggle();
		}else if( curButton == "5")
		{
			UIManager.isClickButton = true;
			for (int i=0; i<(anima.Length); i++)
				anima[i].Toggle();
		}else if( curButton == "6")
		{
			
			UIManager.UIManagerScript.QuitGame();
		}else if( curButton == "challenge")
		{
			UIManager.UIManagerScript.InsUnlockLevels();
		}
	}
}
