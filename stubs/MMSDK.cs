// Stand-in for the billing SDK (MMSDK, MM) the game buys through: no purchase is ever charged or granted.
// Written from the callers in src/ (Billing, Shop, GameFail, GameRun, GiftTip, WaitStart), not from the SDK's code.
using System.Collections.Generic;
using UnityEngine;

public static class MMSDK {
	// The answer given where the game names a reply. Unpaid unless a test sets it.
	public static string Answer = "Negative";
	// Every product asked for, in order.
	public static List<int> Asked = new List<int>();

	// The replies the game's code names, by product: GameFail's revive, GameRun's skills and gift pack.
	static readonly Dictionary<int, string> replies = new Dictionary<int, string> {
		{ 10, "ResurgenceMessage" }, { 11, "SkillMessage" }, { 12, "SkillMessage" }, { 13, "SkillMessage" },
		{ 14, "SkillMessage" }, { 15, "SkillMessage" } };

	// Records the product; where the game names a reply, answers the caller on the next frame, as an
	// SDK answers after its own dialog.
	public static void Buy(int product, GameObject caller) {
		Asked.Add(product);
		string reply;
		if (replies.TryGetValue(product, out reply)) {
			MMSDKReply answer = caller.AddComponent<MMSDKReply>();
			answer.method = reply;
			answer.result = Answer;
		}
	}
}

// Carries one answer to its object on the next frame, then goes.
public class MMSDKReply : MonoBehaviour {
	public string method;
	public string result;

	void Update() {
		gameObject.SendMessage(method, result, SendMessageOptions.DontRequireReceiver);
		Destroy(this);
	}
}

public static class MM {
	// The SIM type the SDK reports; no SIM here, so it stays unknown.
	public static string SimType = "-1";
	// Every SDK call asked for, by name, in order.
	public static List<string> Asked = new List<string>();

	public static void setSimType() {
		Asked.Add("setSimType");
	}

	public static void setSendCode() {
		Asked.Add("setSendCode");
	}

	public static void showDuiHuan() {
		Asked.Add("showDuiHuan");
	}
}
