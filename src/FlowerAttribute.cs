/*
 * Shared state and helpers for the emitters: inspector settings for volley count, timing, prefabs
 * and muzzles, plus the isShoot flag. Each subclass Update clears isShoot while its firing
 * coroutine runs, and the coroutine sets it back at the end. CountTarget projects a muzzle below
 * the camera, and soundPlay plays shot sounds.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlowerAttribute : MonoBehaviour
{
    public int num = 1;

    public GameObject bullet;

    public GameObject bullet2;

    public Transform[] bulletPos;

    public float shootTime;

    public float intervalTime;

    public float numTime;

    public GameObject effects;

    /// <summary>
    /// Starts true so the first Update of a subclass launches a cycle immediately.
    /// </summary>
    protected bool isShoot = true;

    protected Transform thisTrans;
    protected GameObject thisObj;

    protected GameObject curBullet;

    private Ray ray;
    private float a;
    private float h;

    private static Dictionary<string, int> de;

    public void Init()
    {
        if (thisTrans == null)
        {
            thisTrans = transform;
        }
        if (thisObj == null)
        {
            thisObj = thisTrans.gameObject;
        }
    }
    public void OnEnable()
    {
        
    }
    /// <summary>
    /// Returns the point on the ray from the game camera through tra that lies 30 units below the
    /// camera, using 30/cos(a) with a the angle from straight down; with a = 0 that is simply 30
    /// units down.
    /// </summary>
    public Vector3 CountTarget(Transform tra)
    {
        ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position, tra.position - UIManager.UIManagerScript.gameCameraTrans.position);

        a = Vector3.Angle(ray.direction, Vector3.down);
        h = 30.0f;
        return ray.GetPoint(h / (Mathf.Cos(a / 180 * 3.1415926f)));
    }
    void Start()
    {
        Debug.Log("find");
    }

    public void soundPlay()
    {
        if(!UIManager.playMusic || Time.timeScale == 0.1f)
        {
            return;
        }
        // The sound choice depends on the PlaneCtrl of the grandparent: volume is 0.1 when it is
        // enabled and 0.05 when it is disabled.
        if (transform.parent.parent.GetComponent<PlaneCtrl>() != null && this.transform.parent.parent.GetComponent<PlaneCtrl>().enabled)
        {
            if(PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType == 1)
            {
                NGUITools.PlaySound(UIManager.UIManagerScript.zidans[PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType],0.1f);
            }
            else
            {
                NGUITools.PlaySound(UIManager.UIManagerScript.zidans[PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType], 0.1f);
            }
        }
        else if (transform.parent.parent.GetComponent<PlaneCtrl>() != null && !this.transform.parent.parent.GetComponent<PlaneCtrl>().enabled)
        {
            if (PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType == 1)
            {
                NGUITools.PlaySound(UIManager.UIManagerScript.zidans[0],0.05f);
            }
            else
            {
                NGUITools.PlaySound(UIManager.UIManagerScript.zidans[1], 0.05f);
            }
        }
    }
}
