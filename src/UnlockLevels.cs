/*
 * Unlock-levels popup that loads four images from streaming assets, assigns them to its UITextures
 * and flashes two of them in turn. If any load fails, the obj tree is deactivated instead. The
 * popup destroys itself on "close" or once UIManager.openAllLevels is 1.
 */
using UnityEngine;
using System.Collections;

public class UnlockLevels : MonoBehaviour {

    public UITexture[] unlock;
    public GameObject obj;

    float addTime;
    bool changeAdd;
	// Use this for initialization
	IEnumerator Start () {
        string[] url=new string[4];
        if(Application.platform==RuntimePlatform.Android) {
            url[0]=Application.streamingAssetsPath+"/unlockLevels/unlockLevels.png";
            url[1]=Application.streamingAssetsPath+"/unlockLevels/unlock.png";
            url[2]=Application.streamingAssetsPath+"/unlockLevels/unlock1.png";
            url[3]=Application.streamingAssetsPath+"/unlockLevels/X.png";
        }
        else {
            url[0]="file://"+Application.streamingAssetsPath+"/unlockLevels/unlockLevels.png";
            url[1]="file://"+Application.streamingAssetsPath+"/unlockLevels/unlock.png";
            url[2]="file://"+Application.streamingAssetsPath+"/unlockLevels/unlock1.png";
            url[3]="file://"+Application.streamingAssetsPath+"/unlockLevels/X.png";
        }
        // All four requests start before the first wait, so they load together and the yields
        // finish once the slowest one is done.
        WWW www1=new WWW(url[0]);
        WWW www2=new WWW(url[1]);
        WWW www3=new WWW(url[2]);
        WWW www4=new WWW(url[3]);
        yield return www1;
        yield return www2;
        yield return www3;
        yield return www4;
        if(www1.error==null&&www2.error==null&&www3.error==null&&www4.error==null) {
            // The slot order differs from the load order: unlockLevels goes to slot 3, unlock1 to
            // 0, unlock to 1 and X to 2.
            unlock[3].mainTexture=www1.texture;
            unlock[3].MakePixelPerfect();
            unlock[0].mainTexture=www3.texture;
            unlock[0].MakePixelPerfect();
            unlock[1].mainTexture=www2.texture;
            unlock[1].MakePixelPerfect();
            unlock[2].mainTexture=www4.texture;
            unlock[2].MakePixelPerfect();
        }
        else {
            obj.SetActiveRecursively(false);
        }
        www1.Dispose();
        www2.Dispose();
        www3.Dispose();
        www4.Dispose();
	}
	
	// Update is called once per frame
	void Update () {
        AddSpriteFlash();
        if(UIManager.openAllLevels==1) {
            Destroy(gameObject);
        }
	}

    void AddSpriteFlash() {
        addTime+=Time.deltaTime;
        // Every 0.3 seconds changeAdd flips, so textures 0 and 1 take turns being enabled.
        if(addTime>0.3f) {
            addTime=0;
            changeAdd=!changeAdd;
        }
        if(changeAdd) {
            unlock[0].enabled=true;
            unlock[1].enabled=false;
        }
        else {
            unlock[0].enabled=false;
            unlock[1].enabled=true;
        }
    }

    void ButtonMessage(string name) {
        switch(name) {
            case "close":
                Destroy(gameObject);
                break;
            case "unlock":
                break;
        }
    }
}
