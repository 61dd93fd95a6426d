using UnityEngine;

/// <summary>
/// Level select: an unlocked level's button opens the Loading screen for it, Return goes back to
/// plane select. The buttons are named by level number, "1" to "10"; the coin label follows the
/// balance each frame.
/// </summary>
public class SelectLevels : MonoBehaviour {

	public GameObject loading;
	public UILabel goldLabel;

	/// <summary>
	/// Closes the plane select this screen is opened over.
	/// </summary>
	void Awake () {
		Destroy(GameObject.Find("SelectPlane_new(Clone)"));
	}

	void Start () {
		UIManager.isClickButton = false;
	}

	void Update () {
		updateGolds();
	}

	/// <summary>
	/// Also sent by the shop when it closes.
	/// </summary>
	void updateGolds () {
		goldLabel.text = "c" + UIManager.golds;
	}

	void ButtonMessage (string name) {
		int level;
		if(name == "Return"){
			Destroy(gameObject);
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
		}else if(int.TryParse(name, out level) && UIManager.levelUnlock[level - 1] == 1){
			UIManager.curLevelID = level - 1;
			GameObject obj = (GameObject)Instantiate(loading);
			obj.transform.parent = UIManager.UIManagerScript.uiParent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = Vector3.zero;
			Destroy(gameObject);
		}
	}
}
