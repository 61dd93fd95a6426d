using UnityEngine;

/// <summary>
/// Billboard that faces the game camera every frame while one is set.
/// </summary>
public class LookAtCamera : MonoBehaviour {

    Transform thisTransform;
    // Use this for initialization
    void Start() {
        thisTransform = transform;
    }

    // Update is called once per frame
    void Update() {
        if(UIManager.UIManagerScript.gameCameraTrans) {
            thisTransform.LookAt(UIManager.UIManagerScript.gameCameraTrans.position);
        }
    }
}
