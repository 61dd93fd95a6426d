/*
 * Button that scales tweenTarget to 110% on press and back on release, plays a click sound, and on
 * click sends functionName with its GameObject name to sendTarget. All of this is skipped while
 * UIManager.isClickButton is set.
 */
using UnityEngine;

public class MyUIButton : MonoBehaviour {

	public Transform sendTarget;
	public string functionName;
	public Transform tweenTarget;
	public AudioClip audioClip;
	
	public bool isMyselfPlay;
	Vector3 mScale;
	
	bool mStarted = false;

    void Start ()
	{
		// The shared Tap sound replaces audioClip unless isMyselfPlay is set.
		if( UIManager.UIManagerScript.Tap != null){
			if(!isMyselfPlay)
				audioClip = UIManager.UIManagerScript.Tap;
		}
		if (!mStarted)
		{
			mStarted = true;
			if (tweenTarget != null) mScale = tweenTarget.localScale;
		}
	}
	
	void OnPress (bool isPressed)
	{
		// stopMove is set on every press or release, even while locked; only an unlocked release
		// or Send clears it.
		UIManager.stopMove = true;
		
		if(UIManager.isClickButton == false){
		if (isPressed)
		{
			// mStarted lets a press that arrives before Start still capture mScale.
			if (!mStarted) Start();
			
			if (tweenTarget != null)
			{
				TweenScale.Begin(tweenTarget.gameObject, 0.1f, mScale * 1.1f).method = UITweener.Method.EaseInOut;
			}
			if (audioClip && UIManager.playMusic){
				NGUITools.PlaySound( audioClip,1f, 1f);
			}
		}
		else
		{
			UIManager.stopMove = false;
			// Jump back
			if (tweenTarget != null)
			{
				TweenScale.Begin(tweenTarget.gameObject,  0.1f, mScale).method = UITweener.Method.EaseInOut;
			}
		}
	}
	}
	
	void OnClick()
	{
		
		if(UIManager.isClickButton == false)
		{
			Send();
			
		}
	}
	
	void Send ()
	{
		UIManager.stopMove = false;
		if (enabled)
			sendTarget.SendMessage(functionName, gameObject.name, SendMessageOptions.DontRequireReceiver);
	}
}
