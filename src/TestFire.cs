/*
 * Debug panel that, during GameRun, shows the current plane's fire level and type and lets buttons
 * step them or add a wingman through PCManager.
 */
using UnityEngine;

public class TestFire : MonoBehaviour {

    public UILabel[] la; 

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(UIManager.UIManagerScript.uiState==UIManager.UISTATE.GameRun) {
	        // Level and type are shown one-based, so fireLevel 0 reads "fire 1".
	        la[0].text="fire "+(PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireLevel+1);
	        la[1].text="type "+(PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType+1);
	    }
	}

    void ButtonMessage(string name) {
        // Buttons do nothing outside GameRun; "5" and "6" call Wingman01 with 0 and 1, and unknown
        // names are ignored.
        if(UIManager.UIManagerScript.uiState!=UIManager.UISTATE.GameRun) {
            return;
        }
        switch(name) {
            case "1": //改变火力level
                PCManager.PCManagerScript.FireUp();
                break;
            case "2":
                PCManager.PCManagerScript.FireDown();
                break;
            case "3": //改变火力type
                PCManager.PCManagerScript.TypeUp();
                break;
            case "4":
                PCManager.PCManagerScript.TypeDown();
                break;
            case "5":// 添加僚机支援，在游戏中生效
                PCManager.PCManagerScript.Wingman01(0);
                break;
            case "6":
                PCManager.PCManagerScript.Wingman01(1);
                break;
        }
    }
}
