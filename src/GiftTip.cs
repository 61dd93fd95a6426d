using UnityEngine;

public class GiftTip : MonoBehaviour {
	
	/// <summary>
	/// Nothing happens while the click lock is held.
	/// </summary>
	void ButtonMessage(string name)
	{
		if(UIManager.isClickButton)
			return;
		GameObject gameRunGo = GameObject.FindGameObjectWithTag("GameRunTag");
		switch(name)
		{
		// Closing tells the tagged GameRun object the offer was declined; buying asks the billing
		// SDK for the gift pack, product 15, whose reply goes to that object, and closes the tip.
		case "close":
			gameRunGo.SendMessage("SkillMessage1","Negative");
			Destroy(gameObject);
			break;
		case "buy":
			MMSDK.Buy(15, gameRunGo);
			Destroy(gameObject);
			break;
		}	
	}
}
