/*
 * Title screen: Start plays music 0, reads the start button's material, waits half a second, then
 * shows the achievement badge and aligns the unfold tweens with the operation button. Clicks
 * arrive as ButtonMessage and are dropped while UIManager.isClickButton is set. "Start" locks
 * clicks and runs an iTween value from 2 to 0 that Update writes into the material's _Value; when
 * it ends, SelectPlane opens and this screen is destroyed. "operation" rotates that button and
 * plays the unfold or fold tweens, with iTween callbacks releasing the lock.
 */
using UnityEngine;
using System.Collections;
using System;

public class WaitStart : MonoBehaviour {
    public Transform star, ring;
    public TweenScale ScaleStart;
    Material ScaleStart_Material;
    public GameObject operation;

    public UITexture achievment2;

    public TweenAlpha[] UnfoldAlpha;
    public TweenPosition[] UnfoldPosition;
    public BoxCollider[] UnfoldBoxCollider;

    /// <summary>
    /// Only "Start" sets this in ButtonMessage; AnimaFinish reads it and then clears it.
    /// </summary>
    private string curButton="init";
    public GameObject quitPrefab;
    public AudioClip[] musics;

    private bool isFadeOut;
    private float itweenValue;

    /// <summary>
    /// True after an unfold finishes and false after a fold finishes; ButtonMessage uses it to
    /// choose which one runs next.
    /// </summary>
    private bool isUnfold;

    /// <summary>
    /// Runs on each enable, not only the first, so mainUIState is reset whenever the screen
    /// reappears.
    /// </summary>
    void OnEnable() {
        UIManager.UIManagerScript.mainUIState=UIManager.UISTATE.WaitStart;
    }

    void Awake() {

    }

    /// <summary>
    /// The badge is visible when at least one GameAchievement entry equals 1, and clear when none
    /// do or the array is empty.
    /// </summary>
    void changeAchievment() {
        achievment2.alpha=0;
        for(int i=0;i<UIManager.GameAchievement.Length;i++) {
            if(UIManager.GameAchievement[i]==1) {
                achievment2.alpha=1;
                return;
            }
        }
    }

    /// <summary>
    /// Adds the quit dialog under uiParent at unit scale and z -200.
    /// </summary>
    void QuitGame() {
        GameObject obj=(GameObject)Instantiate(quitPrefab);
        obj.transform.parent=UIManager.UIManagerScript.uiParent;
        obj.transform.localScale=Vector3.one;
        obj.transform.localPosition=new Vector3(0f, 0f, -200f);
    }

    private float lightvalue=0f;
    /// <summary>
    /// The start button's material is read before the buttons are released, so an early Start can
    /// fade it; the half-second wait comes before the unfold tween positions are set up.
    /// </summary>
    IEnumerator Start() {
        UIManager.UIManagerScript.PlayMusic(0);
        if(UIManager.uiAnimaObj==null) {
            UIManager.uiAnimaObj=GameObject.FindGameObjectWithTag("UIAnimaTag");
        }
        ScaleStart_Material=ScaleStart.gameObject.GetComponent<UITexture>().material;
        UIManager.isClickButton=false;
        yield return new WaitForSeconds(0.5f);
        changeAchievment();
        
        // Only the x of each tween's endpoints is replaced, with operation's x, keeping y and z;
        // element 3 sits 20 units further right and is also moved there at once.
        for(int i=0;i<UnfoldPosition.Length;i++) {
            if(i==3) {
                UnfoldPosition[i].transform.localPosition=new Vector3(operation.transform.localPosition.x+20, UnfoldPosition[i].from.y, UnfoldPosition[i].from.z);
                UnfoldPosition[i].from=new Vector3(operation.transform.localPosition.x+20, UnfoldPosition[i].from.y, UnfoldPosition[i].from.z);
                UnfoldPosition[i].to=new Vector3(operation.transform.localPosition.x+20, UnfoldPosition[i].to.y, UnfoldPosition[i].to.z);
            }
            else {
                UnfoldPosition[i].from=new Vector3(operation.transform.localPosition.x, UnfoldPosition[i].from.y, UnfoldPosition[i].from.z);
                UnfoldPosition[i].to=new Vector3(operation.transform.localPosition.x, UnfoldPosition[i].to.y, UnfoldPosition[i].to.z);
            }
        }
    }

    // Update is called once per frame
    void Update() {
        // Escape opens the quit dialog only when neither an Achievement nor a Setting dialog
        // exists, since Setting handles Escape itself.
        if(Input.GetKeyDown(KeyCode.Escape)&&GameObject.Find("Achievement(Clone)")==null&&GameObject.Find("Setting(Clone)")==null) {
            QuitGame();
        }
        // Turns the star by -61.8 degrees per second about z, independent of frame rate.
        star.Rotate(new Vector3(0, 0, Time.deltaTime*-61.8f));
        if(isFadeOut) {
            fadeOut();
        }
    }

    void LateUpdate() {
    }

    /// <summary>
    /// "" and "init" only release the click lock; "Start" opens SelectPlane and destroys the
    /// screen; curButton is then cleared.
    /// </summary>
    void AnimaFinish() {

        switch(curButton) {
            case "":
                UIManager.isClickButton=false;
                break;
            case "Start":
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
                Destroy(gameObject);
                break;
            case "init":
                UIManager.isClickButton=false;
                break;

        }
        curButton=string.Empty;
    }

    /// <summary>
    /// iTween's onupdate callback; the value runs from 2 to 0 over one second, so after 0.25
    /// seconds it is 1.5.
    /// </summary>
    void itweenUpdate(float p) {
        itweenValue=p;
    }

    void itweenComplete() {
        isFadeOut=false;
        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
        Destroy(gameObject);
    }

    /// <summary>
    /// Colliders of the unfolded buttons stay off until the rotation completes, so they can't be
    /// clicked mid-animation.
    /// </summary>
    void UnfoldFinished() {
        UIManager.isClickButton=false;
        for(int i=0;i<UnfoldBoxCollider.Length;i++) {
            UnfoldBoxCollider[i].enabled=true;
        }
        isUnfold=true;
    }

    void FoldFinished() {
        UIManager.isClickButton=false;
        isUnfold=false;
    }

    /// <summary>
    /// Holds the click lock while operation rotates to z -60 over 0.382 seconds; UnfoldFinished
    /// releases it.
    /// </summary>
    void UnfoldITweenOperation() {
        UIManager.isClickButton=true;

        iTween.RotateTo(operation, iTween.Hash("z", -60,
            "time", 0.382f,
            "easetype", iTween.EaseType.linear,
            "oncompletetarget", gameObject,
            "oncomplete", "UnfoldFinished"));
    }

    void FoldITweenOperation() {
        UIManager.isClickButton=true;

        iTween.RotateTo(operation, iTween.Hash("z", 0,
            "time", 0.382f,
            "easetype", iTween.EaseType.linear,
            "oncompletetarget", gameObject,
            "oncomplete", "FoldFinished"));
    }

    void startITween() {
        // Sets isFadeOut first so Update starts copying the tween value into the material on the
        // next frame.
        isFadeOut=true;
        iTween.ValueTo(gameObject, iTween.Hash("time", 1f,
            "from", 2f,
            "to", 0,
            "easetype", iTween.EaseType.linear,
            "onupdate", "itweenUpdate",
            "oncomplete", "itweenComplete"));
    }

    void ButtonMessage(string name) {
        if(UIManager.isClickButton) {
            return;
        }
        switch(name) {
            case "duihuan":
                MM.showDuiHuan();
                break;
            case "Start":
                curButton=name;
                UIManager.isClickButton=true;
                ScaleStart.Play(true);
                startITween();
                // MM.setSimType runs only while SimType is still "-1"; MM.setSendCode runs on
                // every start.
                if(MM.SimType.Equals("-1")) {
                    MM.setSimType();
                }
                MM.setSendCode();
                break;
            case "beauty":
                UIManager.UIManagerScript.InsUnlockLevels();
                break;
            case "operation":
                if(!isUnfold) {
                    UnfoldITweenOperation();
                    for(int i=0;i<UnfoldAlpha.Length;i++) {
                        UnfoldAlpha[i].Play(true);
                    }
                    // from and to are rebuilt from operation's current x before each unfold; the
                    // fold branch replays the same tweens backward without rebuilding them.
                    for(int i=0;i<UnfoldPosition.Length;i++) {
                        if(i==3) {
                            UnfoldPosition[i].from=new Vector3(operation.transform.localPosition.x+20, UnfoldPosition[i].from.y, UnfoldPosition[i].from.z);
                            UnfoldPosition[i].to=new Vector3(operation.transform.localPosition.x+20, UnfoldPosition[i].to.y, UnfoldPosition[i].to.z);
                        }
                        else {
                            UnfoldPosition[i].from=new Vector3(operation.transform.localPosition.x, UnfoldPosition[i].from.y, UnfoldPosition[i].from.z);
                            UnfoldPosition[i].to=new Vector3(operation.transform.localPosition.x, UnfoldPosition[i].to.y, UnfoldPosition[i].to.z);
                        }
                        UnfoldPosition[i].Play(true);
                    }
                }
                else {
                    FoldITweenOperation();
                    for(int i=0;i<UnfoldAlpha.Length;i++) {
                        UnfoldAlpha[i].Play(false);
                    }
                    for(int i=0;i<UnfoldPosition.Length;i++) {
                        UnfoldPosition[i].Play(false);
                    }
                    // Colliders are disabled as the fold starts, before FoldFinished, so folded
                    // buttons can't be clicked.
                    for(int i=0;i<UnfoldBoxCollider.Length;i++) {
                        UnfoldBoxCollider[i].enabled=false;
                    }
                }
                break;
            case "Achievement":
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameAchievement);
                break;
            case "Setting":
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameSetting);

                break;
        }
    }

    void fadeOut() {
        ScaleStart_Material.SetFloat("_Value", itweenValue);

    }

    void light_value() {
        lightvalue=Mathf.PingPong(Time.time, 2.15f);
        if(lightvalue>=2.0f) {
            lightvalue=2.0f;
        }
    }

    void movePendant() {
    }
}
