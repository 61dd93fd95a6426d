/*
 * Forwards presses to sendTarget.functionName: on press it sends its object name, unless named
 * "bg", and then "down". On release it sends "up" while at most one touch is active. For "_bomb"
 * and "_wingman", "up" goes only when isGuideFinished is 0 and the guide is not at useBombSkill.
 */
using UnityEngine;

public class MyUIButton1 : MonoBehaviour {

	public Transform sendTarget;
	public string functionName;
	public AudioClip audioClip;
	
	
	void Start ()
	{
	
	}
	
	void OnPress (bool isPressed)
	{
		UIManager.stopMove = true;
		if(UIManager.isClickButton == false){
		if (isPressed)
		{
			if(gameObject.name !="bg")
				SendObjectName();
			
			if (audioClip && UIManager.playMusic){
				NGUITools.PlaySound( audioClip,1f, 1f);
			}
			if(UIManager.isClickButton == false)
				Send("down");
		}
		else
		{
			UIManager.stopMove = false;
			if( UIManager.isClickButton == false)
			{
				if( Input.touchCount <= 1 )
				{
				if(name != "_bomb" && name != "_wingman")
					Send("up");
				else if(UIManager.isGuideFinished == 0 && UIManager.UIManagerScript.currentGuiType != GuideType.useBombSkill )
				{
					Send("up");
				}
				}

				}
		}
	}
	}
	
	
	
	void OnClick()
	{
		
		if(UIManager.isClickButton == false)
		{
		}
	}
	
	void Send (  string name)
	{
		// Each sent value is appended to YWTest.str after a ";".
		YWTest.str += ";"+name;
		UIManager.stopMove = false;
		if (enabled)
			sendTarget.SendMessage(functionName,name, SendMessageOptions.DontRequireReceiver);
	}
	void SendObjectName ()
	{
		UIManager.stopMove = false;
		if (enabled)
			sendTarget.SendMessage(functionName,gameObject.name, SendMessageOptions.DontRequireReceiver);
	}
}
