/*
 * Moves the object forward at moveSpeed while levels are being selected or the game runs. During
 * play, while the player is shooting, it also drifts the object sideways toward the half of the
 * screen the player is on.
 */
using UnityEngine;

public class Control : MonoBehaviour
{
		float ShakeDistance;
		Transform thisTransform;
		public  float moveSpeed = 3;
		private float driftSpeed = 15;
    	void Start ()
    	{
			thisTransform = transform;
			

	}

    	void LateUpdate ()
    	{
				if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.SelectLevels) {
						thisTransform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);
				} else if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
						thisTransform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);
						if(PCManager.PCManagerScript.pcState == PCManager.PCSTATE.shoot){
							Vector3 pcScreen = Camera.mainCamera.WorldToScreenPoint(PCManager.PCManagerScript.pcObj.position);
							// Drift speed grows with the player's horizontal distance from screen
							// centre. For example, on a 1000-pixel-wide screen with the player at
							// x=750: 15*250/1000/2*3 = 5.625.
							driftSpeed = 15*Mathf.Abs(pcScreen.x - Screen.width/2f)/Screen.width/2*3;
							// ShakeDistance adds up the drift on each side and stops it once it
							// passes -10 or 10. With the player exactly at centre, neither branch
							// runs.
							if(pcScreen.x < Screen.width*0.5f && ShakeDistance > -10){
								ShakeDistance -= Time.deltaTime * driftSpeed;
								thisTransform.Translate(-thisTransform.right.normalized* driftSpeed * Time.deltaTime/2);
							
							}else if(pcScreen.x > Screen.width*0.5f && ShakeDistance < 10){
								ShakeDistance += Time.deltaTime * driftSpeed;
								thisTransform.Translate(thisTransform.right.normalized* driftSpeed * Time.deltaTime/2);
							}
				
						}
				}
	}
}
