/*
 * Help screen: Start locks buttons and plays the intro tweens. AnimaFinish unlocks after the
 * intro, or, once Return has reversed the tweens, opens the main menu and destroys this screen.
 */
using UnityEngine;

public class Help : MonoBehaviour {
	
	public UITweener[] tween;
	
	private string curButton = "init";
	void Start ()
	{
		UIManager.isClickButton = true;
		for ( int i=0; i<tween.Length; i++)
            tween[i].Toggle();
    }
	
	void AnimaFinish(){
		
		switch(curButton){
			
		case "init":
			UIManager.isClickButton = false ;
			break;
		case "Return":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
			Destroy(gameObject);
			break;			
		}
		curButton = "";
	}
	
	void ButtonMessage(string name){
		if(UIManager.isClickButton)
		return;
		curButton = name;
		UIManager.isClickButton = true;
		switch(name){			
		case "Return":
			for ( int i=0; i<tween.Length; i++)
				tween[i].Toggle();
			break;
		}			
	}
		
}
