using UnityEngine;

/// <summary>
/// The screens that only close: achievements, about, the quit dialog and the function-enable
/// popup. Achievements shows the sprite of each UIManager.GameAchievement entry that is 1.
/// </summary>
public class Popup : MonoBehaviour {
	public UISprite[] achievement = new UISprite[0];

	void Start () {
		for(int i = 0; i < achievement.Length; i++)
			achievement[i].enabled = UIManager.GameAchievement[i] == 1;
	}

	/// <summary>
	/// Every button closes the screen; "yes" quits the game and "Return" reopens the main menu
	/// when the main menu opened the screen, as Help's Return does.
	/// </summary>
	void ButtonMessage (string name) {
		switch(name){
		case "yes":
			UIManager.UIManagerScript.QuitGame();
			break;
		case "Return":
			if(UIManager.UIManagerScript.preUIState == UIManager.UISTATE.MainMenu)
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
			break;
		}
		Destroy(gameObject);
	}
}
