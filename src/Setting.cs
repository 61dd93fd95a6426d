/*
 * Settings dialog with three tabs, music, help and about, where state picks the highlighted tab
 * and the visible panels. Clicks arrive as ButtonMessage names and are dropped while
 * UIManager.isClickButton is set; the music controls write UIManager.playMusic and call
 * PlayMusic(-1). Closing returns control to the menu recorded in preUIState, by sending it
 * ChangeAnima or rebuilding it with UpdateMenu, and then destroys this dialog.
 */
using UnityEngine;

public class Setting : MonoBehaviour {
    public UITexture[] SpriteAlpha;
    public GameObject MusicObj;
    public Transform bgTexture;
    private string curButton="init";
    public UILabel textLabel, helpLabel;
    public UITexture textTexture, helpTexture;

    private int state = 1;
    public GameObject ring;
    public GameObject MusicOnOff;


    /// <summary>
    /// Highlights the tab for state by first making every even-indexed sprite opaque and every odd
    /// one clear, then swapping the pair for the current tab; state 2 makes index 3 white and index
    /// 2 clear. State 3 needs at least six sprites.
    /// </summary>
    void changeState() {
        for(int i=0;i<SpriteAlpha.Length;i++) {
            if(i%2==0) {
                SpriteAlpha[i].color=new Color(1,1,1,1);
            } else {
                SpriteAlpha[i].color=new Color(1,1,1,0);
            }
        }
        switch(state) {
            case 1:
                SpriteAlpha[1].color=Color.white;
                SpriteAlpha[0].color=new Color(1,1,1,0);
                break;

            case 2:
                SpriteAlpha[3].color=Color.white;
                SpriteAlpha[2].color=new Color(1,1,1,0);
                break;

            case 3:
                SpriteAlpha[5].color=Color.white;
                SpriteAlpha[4].color=new Color(1,1,1,0);
                break;
        }

    }

    /// <summary>
    /// Hides the help and about panels before Start picks the music tab, and sets the background's
    /// z to 0.
    /// </summary>
    void Awake() {
        bgTexture.localPosition=new Vector3(bgTexture.localPosition.x, bgTexture.localPosition.y, 0f);
        textLabel.gameObject.SetActive(false);
        textTexture.gameObject.SetActive(false);
        helpLabel.gameObject.SetActive(false);
        helpTexture.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens on the music tab, releases the click lock and puts the dialog at z -500.
    /// </summary>
    void Start() {
        Music();
        UIManager.isClickButton=false;
        gameObject.transform.localPosition=new Vector3(0f, 0f, -500f);
    }

    void Help() {
        state=2;
        MusicObj.SetActive(false);
        textLabel.gameObject.SetActive(false);
        textTexture.gameObject.SetActive(false);
        changeState();
        helpLabel.gameObject.SetActive(true);
        helpTexture.gameObject.SetActive(true);
    }

    void Aboat() {
        state=3;
        MusicObj.SetActive(false);
        helpLabel.gameObject.SetActive(false);
        helpTexture.gameObject.SetActive(false);
        changeState();
        textLabel.gameObject.SetActive(true);
        textTexture.gameObject.SetActive(true);
    }

    void Music() {
        state=1;
        MusicObj.SetActive(true);
        helpLabel.gameObject.SetActive(false);
        helpTexture.gameObject.SetActive(false);
        textLabel.gameObject.SetActive(false);
        textTexture.gameObject.SetActive(false);
        changeState();
        if(UIManager.playMusic) {
            ring.SetActive(true);
            MusicOnOff.SetActive(true);
        }
        else {
            ring.SetActive(false);
            MusicOnOff.SetActive(false);
        }
    }

    /// <summary>
    /// Flips playMusic, calls PlayMusic(-1), shows the ring and switch only while music is on, and
    /// stores the setting with SaveData.
    /// </summary>
    void OpenMusic() {
        if(UIManager.playMusic) {
            UIManager.playMusic=false;
            UIManager.UIManagerScript.PlayMusic(-1);
            ring.SetActive(false);
            MusicOnOff.SetActive(false);
            UIManager.UIManagerScript.SaveData();
        }
        else {
            UIManager.playMusic=true;
            UIManager.UIManagerScript.PlayMusic(-1);
            ring.SetActive(true);
            MusicOnOff.SetActive(true);
            UIManager.UIManagerScript.SaveData();
        }
    }

    /// <summary>
    /// While curButton is still "init" (no button pressed and no earlier call) this only clears it
    /// and releases the click lock; otherwise it hands control back to the previous menu and
    /// destroys the dialog.
    /// </summary>
    void AnimaFinish() {
        if(curButton!="init") {
            if(UIManager.UIManagerScript.currentMenu[(int)UIManager.UIManagerScript.preUIState].menu) {
                UIManager.UIManagerScript.currentMenu[(int)UIManager.UIManagerScript.preUIState].menu.SendMessage("ChangeAnima");
            } else {

                UIManager.UIManagerScript.UpdateMenu(UIManager.UIManagerScript.preUIState);
            }

            Destroy(gameObject);
        }
        curButton=string.Empty;
        UIManager.isClickButton=false;
    }

    /// <summary>
    /// Records the button name before acting, so the next AnimaFinish knows a button was used; "On"
    /// and "Off" set playMusic directly, while the switch handles "Music" and "Exit" and ignores
    /// other names.
    /// </summary>
    void ButtonMessage(string name) {
        if(UIManager.isClickButton) {
            return;
        }

        curButton=name;
        if(name=="On") {
            UIManager.playMusic=true;
            UIManager.UIManagerScript.PlayMusic(-1);
        }
        else if(name=="Off") {
            UIManager.playMusic=false;
            UIManager.UIManagerScript.PlayMusic(-1);
        }
        switch(curButton) {

            case "Music":
                if(UIManager.playMusic) {
                    UIManager.playMusic=false;
                    UIManager.UIManagerScript.PlayMusic(-1);
                }
                else {
                    UIManager.playMusic=true;
                    UIManager.UIManagerScript.PlayMusic(-1);
                }
                ring.SetActive(UIManager.playMusic);
                MusicOnOff.SetActive(UIManager.playMusic);
                break;

            case "Exit":
                // When opened from the achievement screen, the dialog is destroyed without
                // notifying any menu.
                if(UIManager.UIManagerScript.preUIState==UIManager.UISTATE.GameAchievement) {
                    Destroy(gameObject);
                } else {
                    // currentMenu is indexed by the preUIState enum value; a live menu object
                    // replays its animation, otherwise UpdateMenu builds it.
                    if(UIManager.UIManagerScript.currentMenu[(int)UIManager.UIManagerScript.preUIState].menu) {
                        UIManager.UIManagerScript.currentMenu[(int)UIManager.UIManagerScript.preUIState].menu.SendMessage("ChangeAnima", SendMessageOptions.DontRequireReceiver);
                    } else {
                        UIManager.UIManagerScript.UpdateMenu(UIManager.UIManagerScript.preUIState);
                    }
                    Destroy(gameObject);
                }

                break;

        }
    }

    void Update() {
        // Escape goes through ButtonMessage, so it is ignored while the click lock is held; A and
        // B only log debug state.
        if(Input.GetKeyDown(KeyCode.Escape)) {
            ButtonMessage("Exit");
        }
        if(Input.GetKeyDown(KeyCode.A)) {
            Debug.Log(curButton+UIManager.isClickButton);
        }
        if(Input.GetKeyDown(KeyCode.B)) {
            Debug.Log(UIManager.UIManagerScript.uiState);
        }
    }
}
