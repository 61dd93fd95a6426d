/*
 * Drives a billing popup whose visible panels are chosen in Start from the static
 * UIManager.BillingState, and from UIManager.packageStates when that state is 3. Button presses
 * arrive as ButtonMessage names. "back" and "back1" close the popup and restore the screen behind
 * it. "Buy" calls MMSDK.Buy with a product index picked from BillingState. OnDestroy resets
 * BillingState to 0, so the opener has to set it before Start runs.
 */
using UnityEngine;

public class Billing : MonoBehaviour
{
	public UILabel titleText;
	public GameObject[] label;

	public GameObject BG;
	public GameObject BG2;
	public GameObject BG3;
	public GameObject state1;
	public GameObject state2;

	string curButton = "init";
	/// <summary>
	/// Stored in Start so the "back1" path can reactivate the same object it hid.
	/// </summary>
	GameObject pcPosition;

	void Start ()
	{
		transform.localPosition = new Vector3 (0, 0, -600);

		if (UIManager.BillingState == 1) {
			state2.SetActive (true);
			state1.SetActive (false);
			// State 1 hides the pcPosition object of the plane-select screen. The Find by full
			// path returns null when that screen is absent, hence the check before SetActive.
			if (UIManager.UIManagerScript.preUIState == UIManager.UISTATE.SelectPlane || GameObject.Find ("pcPosition") != null) {
				pcPosition = GameObject.Find ("SelectPlane_new(Clone)/pcPosition");
				if (pcPosition) {
					pcPosition.SetActive (false);
				}
			}
		}
		else if (UIManager.BillingState == 0 || UIManager.BillingState == 2) {
			state1.SetActive (true);
			state2.SetActive (false);
			BG.SetActive (true);
			BG2.SetActive (false);
			BG3.SetActive (false);
		}
		else if (UIManager.BillingState == 3) {
			if (UIManager.packageStates == 0) {
				state1.SetActive (true);
				state2.SetActive (false);
				BG.SetActive (false);
				BG2.SetActive (true);
				BG3.SetActive (false);
			}
			else if (UIManager.packageStates == 1) {
				state1.SetActive (true);
				state2.SetActive (false);
				BG.SetActive (false);
				BG2.SetActive (false);
				BG3.SetActive (true);
			}
		}
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			ButtonMessage ("back");
		}
	}

	void ButtonMessage (string name)
	{
		// Presses are ignored while the shared UIManager.isClickButton flag is set.
		if (UIManager.isClickButton)
			return;
		curButton = name;
		switch (curButton) {
		case "back":
			// The popup returns to the shop only from these previous screens and only while the
			// player is not in deathWait. Otherwise control falls to the generic path below, which
			// reopens the shop and sets uiState to GameFail.
			if (UIManager.UIManagerScript.preUIState == UIManager.UISTATE.SelectPlane || UIManager.UIManagerScript.preUIState == UIManager.UISTATE.Billing || UIManager.UIManagerScript.preUIState == UIManager.UISTATE.SelectLevels) {
				if (PCManager.PCManagerScript.pcState != PCManager.PCSTATE.deathWait) {
					if (GameObject.Find ("Pause(Clone)") == null) {
						UIManager.UIManagerScript.uiState = UIManager.UIManagerScript.preUIState;
						UIManager.UIManagerScript.UpdateMenu (UIManager.UISTATE.GameShop);
						GameObject shop = GameObject.Find ("/UIManager/UI Root (2D)/Camera/UIParent/Shop(Clone)");
						shop.transform.localPosition = new Vector3 (0, 0, -50);
					}
					UIManager.UIFocus1 = string.Empty;
					Destroy (gameObject);
					return;
				}
			}
			if (GameObject.Find ("Pause(Clone)") == null) {
				UIManager.UIManagerScript.UpdateMenu (UIManager.UISTATE.GameShop);
				UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameFail;
			}
			Destroy (gameObject);
			break;
		case "back1":
			if (pcPosition) {
				pcPosition.SetActive (true);
			}
			Destroy (gameObject);
			break;
		case "Buy":
			// These BillingState checks are separate ifs, but only one can match. Unity defers
			// Destroy to the end of the frame, so OnDestroy has not reset BillingState yet and
			// gameObject is still valid when passed to MMSDK.Buy.
			if (UIManager.BillingState == 0) {

				GameObject selectPlane = GameObject.Find ("SelectPlane_new(Clone)");
				if (selectPlane && GameObject.Find ("AddAttPanel/Return1/Return1") == null) {
					selectPlane.SendMessage ("ShowPlane", SendMessageOptions.DontRequireReceiver);
				}

				Destroy (gameObject);
				MMSDK.Buy (9, gameObject);
			}
			if (UIManager.BillingState == 1) {
				Destroy (gameObject);
				MMSDK.Buy (0, gameObject);
			}
			// BillingState 2 re-shows the plane only when focus is not "UpAtt", the previous
			// screen was not GameFail, and the player is not in deathWait.
			if (UIManager.BillingState == 2) {
				if ((UIManager.UIFocus != "UpAtt" && UIManager.UIManagerScript.preUIState != UIManager.UISTATE.GameFail) && PCManager.PCManagerScript.pcState != PCManager.PCSTATE.deathWait) {
					GameObject selectPlane = GameObject.Find ("SelectPlane_new(Clone)");
					if (selectPlane && GameObject.Find ("AddAttPanel/Return1/Return1") == null) {
						selectPlane.SendMessage ("ShowPlane", SendMessageOptions.DontRequireReceiver);
					}
				}
		
				Destroy (gameObject);
				MMSDK.Buy (9, gameObject);
			}
			if (UIManager.BillingState == 3) {
				if (UIManager.packageStates == 0) {
					MMSDK.Buy (7, gameObject);
					Destroy (gameObject);
				}
				else if (UIManager.packageStates == 1) {
					MMSDK.Buy (8, gameObject);
					Destroy (gameObject);
				}
			}

      // This if guards only the SendMessage. The uiState restore in the next statement runs after
      // every Buy press, whatever BillingState was.
      if (GameObject.Find("SelectPlane_new(Clone)") != null
        && GameObject.Find("Return1/Return1") == null)
  			GameObject.Find ("SelectPlane_new(Clone)").SendMessage ("ShowPlane", SendMessageOptions.DontRequireReceiver);
			UIManager.UIManagerScript.uiState = UIManager.UIManagerScript.preUIState;
		break;
		}
	}

	void OnDestroy()
	{
		// Because of this reset, the next popup shows the BillingState 0 layout unless the state
		// is set again.
		UIManager.BillingState = 0;
	}

	void ChangeDiamond()
	{
		// Looks up an object named "SelectPlane", not the "SelectPlane_new(Clone)" used above.
		// RequireReceiver makes Unity log an error if nothing handles ChangeDiamond.
		GameObject selectPlane = GameObject.Find ("SelectPlane");
		selectPlane.SendMessage ("ChangeDiamond", SendMessageOptions.RequireReceiver);
	}
}
