using UnityEngine;

/// <summary>
/// The pause screen: the game stands still while it is open. It covers the game's buttons, so the
/// click lock GameRun's Pause takes is released once it is open, for Continue to be pressed.
/// </summary>
public class Pause : MonoBehaviour {

	void Start () {
		Time.timeScale = 0;
		UIManager.isClickButton = false;
	}

	void ButtonMessage (string name) {
		switch(name){
		case "Continue":
			UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
			Time.timeScale = UIManager.UIManagerScript.scaleTime;
			Destroy(gameObject);
			break;
		}
	}
}
