using UnityEngine;
using System.Collections;

/// <summary>
/// Opened by GameFail when the plane is not fully upgraded: leads on to the shop, or back to plane
/// select where the plane is upgraded.
/// </summary>
public class LeadUpAtt : MonoBehaviour {

	public GameObject plane;

	/// <summary>
	/// The shop hides the plane while it is open over this screen.
	/// </summary>
	void planeShowNo (bool show) {
		plane.SetActive(show);
	}

	void ButtonMessage (string name) {
		switch(name){
		case "Shop":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameShop);
			break;
		case "Return":
			UIManager.isClickButton = true;
			StartCoroutine(Return());
			break;
		}
	}

	/// <summary>
	/// As GameFail's return: the game screen goes once the empty scene has loaded.
	/// </summary>
	IEnumerator Return () {
		yield return Application.LoadLevelAsync("Null");
		Destroy(UIManager.UIManagerScript.uiParent.FindChild("GameRun(Clone)").gameObject);
		Destroy(gameObject);
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
		Time.timeScale = UIManager.UIManagerScript.scaleTime;
	}
}
