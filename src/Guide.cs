/*
 * Runs the tutorial overlay for the stage in UIManager.UIManagerScript.currentGuiType. ChangeType
 * places the text box, shows the backdrop or finger hints, and calls ShowText, which freezes time
 * and types one guideString line. writeOver then allows Next. Next either moves currentGuiType on
 * and calls ChangeType for the next line, or returns control to play: it restores flags, messages
 * GameRun.gamerun and destroys the overlay. fingerBombComplete and fingerUpComplete place the
 * finger tweens relative to a given position.
 */
using UnityEngine;

public class Guide: MonoBehaviour {
    public UITexture next;
    public UILabel guideLabel;
    public GameObject fingerMove;
    public Transform rectPositon;
    public GameObject fingerUp;
    public GameObject bg;
    private string[] guideString;
    private bool isClickNext;
    /// <summary>
    /// Captured in Awake, before ChangeType or ShowText can zero the time scale; only the nextText
    /// branch of Next restores it.
    /// </summary>
    private float timeScalePre;
    public TweenPosition fingerBomb;
    private Vector3 vec11;

    void Awake()
    {
        guideLabel.text = string.Empty;
        timeScalePre = Time.timeScale;
    }

    void Start()
    {
        UIManager.isGuidePlaneMove = false;
        // ChangeType passes indexes 0, 1, 3, 5 and 6 to ShowText.
        guideString = new string[7];
        WriteString();
        next.enabled = false;
        ChangeType();
    }

    void WriteString()
    {
        guideString[0] = "您好！\n我是您的助理尤美，很高兴\n与您合作，我们先熟悉一下\n操作吧！";

        guideString[1] = "首先用手指触碰或滑动屏幕\n就能移动战机，也可点在战\n机外面，避免遮挡视线，很\n简单吧！";

        guideString[2] = "手指离开屏幕就进入冷冻模\n式，时间会过的很慢，此时\n可以切换武器或使用必杀僚\n机。";

        guideString[3] = "飞机吃到切换火力道具可以\n切换武器的哦！";

        guideString[4] = "敌军进攻北欧诸国！请战鹰\n率部奔赴北欧战场，协助地\n面部队抵御纳粹         \n获得必杀X2 僚机X2";

        guideString[5] = "长官，您可以继续执行任务\n了，遇到困难时，我会帮助\n您的！\n获得必杀X2 僚机X2";

        guideString[6] = "长官，敌机增多，建议您试\n试必杀，必杀威力巨大，在\n战斗中是不可缺少的，直接\n点击就能释放";
    }

    void ShowText(int stringIndex)
    {
        AddWriteComponent();
        guideLabel.text = guideString[stringIndex];
        Time.timeScale = 0;
        // Next ignores clicks until writeOver sets isClickNext again.
        isClickNext = false;
        next.enabled = false;
    }


    void WaitTimeChamgeType()
    {
        Debug.Log("ELSANO :  WaitTimeChamgeType");
        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Guide);
    }

    void ChangeType()
    {
        switch (UIManager.UIManagerScript.currentGuiType)
        {
            case GuideType.start:
                bg.SetActive(true);
                rectPositon.localPosition = new Vector3(rectPositon.localPosition.x, -270, rectPositon.localPosition.z);
                Time.timeScale = 0;
                ShowText(0);
                break;
            case GuideType.fingerMoveAnimation:
                ShowText(1);
                fingerMove.SetActive(true);
                break;
            case GuideType.fingerUp:
                // This stage shows no text: it opens the guard itself so Next runs its fingerUp
                // transition at once.
                isClickNext = true;
                Next();
                break;
            case GuideType.fingerUpAnimation:
                bg.SetActive(true);
                bg.GetComponent<UITexture>().color = new Color (1f, 1f, 1f, 0f);
                // Below half the screen height the box moves to y 100, above it to -300; at
                // exactly half, neither branch runs and the position is kept.
                if (UIManager.planeXY.y < Screen.height / 2f)
                    rectPositon.localPosition = new Vector3(rectPositon.localPosition.x, 100, rectPositon.localPosition.z);
                if (UIManager.planeXY.y > Screen.height / 2f)
                    rectPositon.localPosition = new Vector3(rectPositon.localPosition.x, -300, rectPositon.localPosition.z);
                
                print(fingerUp.activeSelf);
                ShowText(3);
                break;
            case GuideType.getProp:                
            case GuideType.nextText:
                UIManager.UIManagerScript.currentGuiType = GuideType.nextText;
                rectPositon.localPosition = new Vector3(rectPositon.localPosition.x, -270, rectPositon.localPosition.z);
                ShowText(5);
                break;
            case GuideType.useBombSkill:
                bg.SetActive(true);
                bg.GetComponent<UITexture>().color = new Color(1f, 1f, 1f, 0f);
                rectPositon.localPosition = new Vector3(rectPositon.localPosition.x, 100, rectPositon.localPosition.z);
                UIManager.skillNum[0]++;
                // GameObject.Find needs the full path GameRun(Clone)/_left/_bomb; if it is
                // missing, Find returns null and .transform throws.
                Vector3 bombPosition = GameObject.Find("GameRun(Clone)/_left/_bomb").transform.localPosition;
                fingerBomb.from = bombPosition;
                fingerBomb.to = bombPosition + new Vector3(10, 10, 0);
                fingerBomb.gameObject.SetActive(true);
                UIManager.isGuidePlaneMove = false;
                ShowText(6);
                break;
        }
    }
    void fingerBombComplete(Vector3 vec)
    {
        // e.g. vec (200, 100) tweens the finger from (52, 70) to (70, 84).
        fingerBomb.from = new Vector3(vec.x - 148, vec.y - 30, fingerBomb.transform.localPosition.z);
        fingerBomb.to = new Vector3(vec.x - 130, vec.y - 16, fingerBomb.transform.localPosition.z);
        fingerBomb.gameObject.SetActive(true);
    }
    void fingerUpComplete(Vector3 vec)
    {
        fingerUp.GetComponent<TweenPosition>().from = new Vector3(vec.x - 148, vec.y + 100, fingerUp.transform.localPosition.z);
        fingerUp.GetComponent<TweenPosition>().to = new Vector3(vec.x - 130, vec.y + 86, fingerUp.transform.localPosition.z);
        fingerUp.gameObject.SetActive(true);
        Debug.Log("ELSANO : upcomplete  " + fingerUp.activeSelf);
        Debug.Log("ELSANO : upcomplete  " + fingerUp.name + " >" + fingerUp.transform.parent);
    }
    void GuideUpFinger()
    {
    }

    void Next()
    {
        if (!isClickNext)
            return;
        switch (UIManager.UIManagerScript.currentGuiType)
        {
            case GuideType.start:
                UIManager.UIManagerScript.currentGuiType = GuideType.fingerMoveAnimation;
                break;
            case GuideType.fingerMoveAnimation:
                fingerMove.SetActive(false);
                // Returning here skips the ChangeType call at the end, because the overlay is
                // destroyed.
                GameRun.gamerun.SendMessage("WaitTimeChamgeType", SendMessageOptions.RequireReceiver);
                PCManager.PCManagerScript.pcState = PCManager.PCSTATE.initShoot;
                UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
                UIManager.isGuidePlaneMove = true;
                UIManager.isRequireSlow = false;
                Destroy(gameObject);
                return;
            case GuideType.fingerUpAnimation:
                UIManager.isGuidePlaneMove = true;
                Time.timeScale = UIManager.UIManagerScript.scaleTime;
                GameRun.gamerun.SendMessage("getProp", SendMessageOptions.RequireReceiver);
                Destroy(gameObject);
                return;
            case GuideType.fingerUp:
                PCManager.PCManagerScript.pcState = PCManager.PCSTATE.initShoot;
                UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
                UIManager.UIManagerScript.currentGuiType = GuideType.fingerUpAnimation;
                UIManager.isGuidePlaneMove = true;
                Destroy(gameObject);
                return;
            case GuideType.getProp:
                // getProp and nextText each add two to skillNum[0] and skillNum[3].
                UIManager.skillNum[0] += 2;//添加技能数量
                UIManager.skillNum[3] += 2;
                UIManager.UIManagerScript.currentGuiType = GuideType.nextText;
                break;
            case GuideType.nextText:
                UIManager.skillNum[0] += 2;//添加技能数量
                UIManager.skillNum[3] += 2;
                GameRun.gamerun.SendMessage("ChangeSkillNum1", SendMessageOptions.RequireReceiver);
                Destroy(gameObject);
                // The restore still runs after Destroy, because Destroy only takes effect at the
                // end of the frame.
                Time.timeScale = timeScalePre;
                UIManager.isGuidePlaneMove = true;
                return;
            case GuideType.useBombSkill:
                // writeOver never enables the next button for this stage, and Next does nothing
                // here.
                return;
        }
        // Only start and getProp reach this call; both have already moved currentGuiType on, so
        // the next stage's text is shown.
        ChangeType();
    }

    void writeOver()
    {
        if (UIManager.UIManagerScript.currentGuiType != GuideType.useBombSkill)
        {
            next.enabled = true;
        }
        isClickNext = true;
    }

    void AddWriteComponent()
    {
        guideLabel.gameObject.AddComponent<TypewriterEffect>();
        guideLabel.supportEncoding = true;
    }
}
