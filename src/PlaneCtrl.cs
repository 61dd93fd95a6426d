using UnityEngine;

/// <summary>
/// Moves the player's plane with the finger while play runs and nothing holds it, and keeps
/// UIManager.planeXY at the plane's screen position.
/// </summary>
public class PlaneCtrl : MonoBehaviour {

	private Transform thisTransform;
	private Vector3 prePos;
	private bool isTouch;

	void Start () {
		thisTransform = transform;
	}

	void Update () {
		Camera cam = UIManager.UIManagerScript.gameCamera;
		Vector3 pos = cam.WorldToScreenPoint(thisTransform.position);
		if(Input.touchCount > 0 && UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun && !UIManager.stopMove && !PCManager.isplaneStop && UIManager.isGuidePlaneMove){
			Vector3 touchPos = Input.GetTouch(0).position;
			// The plane follows the finger's movement, so a touch beside the plane moves it too; it
			// stays on the screen.
			if(isTouch){
				pos += touchPos - prePos;
				pos.x = Mathf.Clamp(pos.x, 0, Screen.width);
				pos.y = Mathf.Clamp(pos.y, 0, Screen.height);
				thisTransform.position = cam.ScreenToWorldPoint(pos);
			}
			prePos = touchPos;
			isTouch = true;
		}else{
			isTouch = false;
		}
		UIManager.planeXY = pos;
	}
}
