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
		// Closing tells the tagged GameRun object the offer was declined; buying only closes the
		// tip.
		case "close":
			gameRunGo.SendMessage("SkillMessage1","Negative");
			Destroy(gameObject);
			break;
		case "buy":
			Destroy(gameObject);
			break;
		}	
	}
}
