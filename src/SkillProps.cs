/*
 * Shows the count of each skill prop from UIManager.skillNum and, on a skill button, records the
 * chosen prop in UIManager.skillPropType with focus "skillProps".
 */
using UnityEngine;

public class SkillProps : MonoBehaviour {
    public UILabel[] skillLabel;

    void Update() {
        ChangeSkillNum();
    }
    /********************************UI显示********************************/
    void ChangeSkillNum() {
        // Labels refresh every frame; skillNum needs at least as many entries as skillLabel.
        for(int i = 0; i < skillLabel.Length; i++) {
            skillLabel[i].text=UIManager.skillNum[i].ToString();
        }
    }
    /********************************按钮事件********************************/
    void ButtonMessage(string name) {
        // "SkillN" maps to skillPropType N-1, so "Skill03" gives 2; nothing changes while
        // activateTip is non-zero or for any other name.
        switch(name) {
            case "Skill01":
                if(UIManager.activateTip==0) {
                    UIManager.UIFocus="skillProps";
                    UIManager.skillPropType=0;
                }
                break;

            case "Skill02":
                if(UIManager.activateTip==0) {
                    UIManager.UIFocus="skillProps";
                    UIManager.skillPropType=1;
                }
                break;

            case "Skill03":
                if(UIManager.activateTip==0) {
                    UIManager.UIFocus="skillProps";
                    UIManager.skillPropType=2;
                }
                break;

            case "Skill04":
                if(UIManager.activateTip==0) {
                    UIManager.UIFocus="skillProps";
                    UIManager.skillPropType=3;
                }
                break;

            case "Skill05":
                if(UIManager.activateTip==0) {
                    UIManager.UIFocus="skillProps";
                    UIManager.skillPropType=4;
                }
                break;

        }
    }
}
