/*
 * Diamond shop dialog: Start sets the price label and texture from the gift and package flags,
 * plays the intro tweens, and hides one payment option for a particular SimType. Product buttons
 * call MMSDK.Buy with an id when activateTip is 0. "Return" locks clicks and reverses the tweens,
 * and AnimaFinish then restores the UI state recorded in preUIState and destroys the shop. On
 * destruction the level-select screen, if present, is told to refresh its gold display.
 */
using UnityEngine;
using System;


public class Shop : MonoBehaviour {

    private string curButton;
    public Transform pcPosition;
    public Transform payment29;

    public UITweener[] tween;

    public UILabel changeLabel;
    public UITexture changeTexture;

    /// <summary>
    /// Used when buyGiftFinished is 1: sets the price label to the 4-for-40 text and makes the
    /// texture clear.
    /// </summary>
    void change1yuanState() {
        changeLabel.text="[0dff22]4元 = 40钻石";
        changeTexture.color=new Color(1, 1, 1, 0);
    }

    void OnDestroy() {
        GameObject obj=GameObject.Find("SelectLevels_new(Clone)");
        if(obj!=null) {
            obj.SendMessage("updateGolds");
        }
    }
    void Update() {
        if(Input.GetKeyDown(KeyCode.Escape)) {
            ButtonMessage("Return");
        }
    }

    void Start() {
        // During a run, the LeadUpAtt object is told planeShowNo(false) while the shop is open;
        // AnimaFinish sends true on close.
        if(GameObject.Find("GameRun(Clone)")!=null) {
            GameObject.Find("LeadUpAtt(Clone)").SendMessage("planeShowNo", false, SendMessageOptions.RequireReceiver);
        }

        if(UIManager.buyGiftFinished==0) {
            if(UIManager.packageStates==0) {
                changeLabel.text="[0dff22]1元 = 20钻石";
            }
            else {
                changeLabel.text="[0dff22]0.1元 = 20钻石";
            }
            changeTexture.color=new Color(1, 1, 1, 1);
        }
        else if(UIManager.buyGiftFinished==1) {
            change1yuanState();
        }
        curButton=string.Empty;
        // Each tween is reset before playing forward, so reopening always starts the intro from
        // the beginning.
        for(int i=0;i<tween.Length;i++) {
            tween[i].Reset();
            tween[i].Play(true);
        }

        print("simtype = "+MM.SimType);

        if(MM.SimType.Equals("3")) {
            payment29.gameObject.SetActive(false);
        }

        // The inspector value is replaced by UIManager.pcPosition, which AnimaFinish reactivates.
        pcPosition=UIManager.pcPosition;
        transform.localPosition=new Vector3(0f, 0f, -800f);
    }

    /// <summary>
    /// Acts only for "Return", since other buttons set curButton without starting a tween. Destroy
    /// takes effect at the end of the frame, so the lines after each Destroy still run.
    /// </summary>
    void AnimaFinish() {
        if(curButton=="Return") {
            Debug.Log("1111");
            if(UIManager.UIManagerScript.preUIState==UIManager.UISTATE.SelectLevels) {
                UIManager.UIManagerScript.uiState=UIManager.UISTATE.SelectLevels;
                Destroy(gameObject);
            }
            else if(UIManager.UIManagerScript.preUIState==UIManager.UISTATE.SelectPlane) {
                Debug.Log("2222");
                // During a run the shop closes over the upgrade suggestion and releases the click
                // lock; the plane-select steps below are skipped.
                if(GameObject.Find("GameRun(Clone)")!=null) {
                    GameObject.Find("LeadUpAtt(Clone)").SendMessage("planeShowNo", true, SendMessageOptions.RequireReceiver);
                    Destroy(gameObject);
                    UIManager.isClickButton=false;
                    return;
                }
                UIManager.UIManagerScript.uiState=UIManager.UISTATE.SelectPlane;
                Destroy(gameObject);
                // The plane display is reactivated only when neither focus names the shop or UpAtt
                // and no AddAttPanel return button exists; UIFocus1 is cleared at the same time.
                if((UIManager.UIFocus1!="shop")&&(UIManager.UIFocus!="UpAtt")) {
                    if(GameObject.Find("AddAttPanel/Return1/Return1")==null) {
                        Debug.Log("3333");
                        UIManager.UIFocus1=string.Empty;
                        pcPosition.gameObject.SetActiveRecursively(true);
                    }
                }
            }
            else {
                Debug.Log("4444");
                if(GameObject.Find("GameRun(Clone)")!=null) {
                    GameObject.Find("LeadUpAtt(Clone)").SendMessage("planeShowNo", true, SendMessageOptions.RequireReceiver);
                    Destroy(gameObject);
                }
                else {
                    // Outside a run the state returns to SelectPlane unless the player is in
                    // deathWait; the same focus and panel checks as above, plus a null check, gate
                    // reactivating pcPosition.
                    if(PCManager.PCManagerScript.pcState!=PCManager.PCSTATE.deathWait) {
                        UIManager.UIManagerScript.uiState=UIManager.UISTATE.SelectPlane;
                    }
                    Destroy(gameObject);
                    if(UIManager.UIFocus1!="shop") {
                        if(UIManager.UIFocus!="UpAtt") {
                            if(pcPosition) {
                                if(GameObject.Find("AddAttPanel/Return1/Return1")==null) {
                                    Debug.Log("5555");
                                    UIManager.UIFocus1=string.Empty;
                                    pcPosition.gameObject.SetActiveRecursively(true);
                                }
                            }
                        }
                    }
                }
            }
        }
        // Releases the click lock that "Return" took, after every branch except the in-run
        // SelectPlane one, which releases it before returning.
        curButton=string.Empty;
        UIManager.isClickButton=false;
    }

    /// <summary>
    /// Forwards ChangeDiamond to the object named SelectPlane, which must have a receiver.
    /// </summary>
    void ChangeDiamond() {
        GameObject obj=GameObject.Find("SelectPlane");
        obj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
    }

    void ButtonMessage(string name) {
        if(UIManager.isClickButton) {
            return;
        }
        curButton=name;
        switch(curButton) {
            case "1":
                if(UIManager.activateTip==0) {
                    MMSDK.Buy(4, gameObject);
                }
                break;

            case "2":
                if(UIManager.activateTip==0) {
                    MMSDK.Buy(3, gameObject);
                }
                break;

            case "3":
                // Button 3 picks its product from the same flags that pick the label in Start:
                // buyGiftFinished 0 gives id 6 with packageStates 0 and id 5 otherwise, and
                // buyGiftFinished 1 gives id 2.
                if(UIManager.activateTip==0 && UIManager.buyGiftFinished==0) {
                    if(UIManager.packageStates==0) {
                        MMSDK.Buy(6, gameObject);
                    }
                    else {
                        MMSDK.Buy(5, gameObject);
                    }
                }
                else if(UIManager.activateTip==0 && UIManager.buyGiftFinished==1) {
                    MMSDK.Buy(2, gameObject);
                }
                break;

            case "4":
                if(UIManager.activateTip==0) {
                    MMSDK.Buy(1, gameObject);
                }
                break;

            case "Return":
                // Locks clicks until AnimaFinish runs; Toggle reverses each tween so the shop
                // plays its intro backward.
                UIManager.isClickButton=true;
                for(int i=0;i<tween.Length;i++) {
                    tween[i].Toggle();
                }
                break;
        }
    }
}
