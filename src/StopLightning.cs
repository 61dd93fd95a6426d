/*
 * Hides the renderer during the last two seconds of each stopTime-second cycle, then shows it and
 * restarts the timer.
 */
using UnityEngine;

public class StopLightning : MonoBehaviour {

    public float stopTime;
    public Renderer thisRender;

    private float t;
    void Update () {
        t += Time.deltaTime;
        if(t > stopTime) {
            t = 0;
            thisRender.enabled = true;
        }
        else if(t > stopTime - 2) {
            thisRender.enabled = false;

        }
	}
}
