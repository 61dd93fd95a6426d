// The scene and prefab data that Unity keeps as assets, written as code: the menu prefabs.
using UnityEngine;

public static partial class Scenes {

	/// <summary>
	/// The title. The side menu behind "operation" holds Setting, Achievement, duihuan and a strip
	/// (entry 3) that fade and slide out; their colliders come on once it has unfolded. Start's
	/// scale tween has no callback: the fade's iTween opens plane select.
	/// </summary>
	static GameObject WaitStartPrefab () {
		GameObject root = Host.Prefab("WaitStart");
		WaitStart s = root.AddComponent<WaitStart>();
		s.star = Child(root.transform, "star").transform;
		s.ring = Child(root.transform, "ring").transform;
		GameObject start = Button(root.transform, "Start", s);
		start.AddComponent<UITexture>().material = new Material();
		s.ScaleStart = Tween<TweenScale>(start, s, null);
		s.operation = Button(root.transform, "operation", s);
		Buttons(root.transform, s, "beauty");
		s.achievment2 = Add<UITexture>(root.transform, "badge");
		string[] items = { "Setting", "Achievement", "duihuan", "strip" };
		s.UnfoldAlpha = new TweenAlpha[items.Length];
		s.UnfoldPosition = new TweenPosition[items.Length];
		s.UnfoldBoxCollider = new BoxCollider[items.Length - 1];
		for(int i = 0; i < items.Length; i++){
			GameObject item = i < 3 ? Button(root.transform, items[i], s) : Child(root.transform, items[i]);
			item.AddComponent<UISprite>().alpha = 0f;
			s.UnfoldAlpha[i] = Tween<TweenAlpha>(item, s, null);
			s.UnfoldAlpha[i].from = 0f;
			s.UnfoldPosition[i] = Tween<TweenPosition>(item, s, null);
			s.UnfoldPosition[i].to = new Vector3(0f, -80f * (i + 1), 0f);
			if(i < 3)
				s.UnfoldBoxCollider[i] = Boxed(item, false);
		}
		s.quitPrefab = PopupPrefab("Quit", "yes", "no");
		return root;
	}

	/// <summary>
	/// Reached from Help and past the ninth level. The intro tweens, the last on the button "6",
	/// call AnimaFinish.
	/// </summary>
	static GameObject MainMenuPrefab () {
		GameObject root = Host.Prefab("MainMenu");
		MainMenu s = root.AddComponent<MainMenu>();
		s.anima = new UITweener[6];
		for(int i = 0; i < 6; i++)
			s.anima[i] = Tween<TweenPosition>(Button(root.transform, (i + 1).ToString(), s), s, "AnimaFinish");
		s.beauty = Button(root.transform, "challenge", s);
		s.moreGameObj = Child(root.transform, "moreGame");
		s.musicSprite = Add<UISprite>(root.transform, "music");
		return root;
	}

	/// <summary>
	/// Plane select: the four planes on their turntables under pcPosition, the attribute panel
	/// AddAttPanel (below the screen until its tween brings it in, then calls AnimaFinish; its
	/// Return1 holds the Return1 button), and the unlock, upgrade and pay buttons. Confirm's scale
	/// tween has no callback: the fade's iTween opens level select.
	/// </summary>
	static GameObject SelectPlanePrefab () {
		GameObject root = Host.Prefab("SelectPlane_new");
		Transform t = root.transform;
		SelectPlane s = root.AddComponent<SelectPlane>();
		s.transformZ = Child(t, "transformZ");
		s.panel = Child(t, "panel").transform;
		s.packageObj = Button(t, "package", s).transform;
		s.packageObj.gameObject.AddComponent<UIAnchor>();
		s.planeName = new Name[4];
		for(int i = 0; i < 4; i++){
			s.planeName[i] = new Name();
			s.planeName[i].name = Sprites(Child(t, "name" + (i + 1)).transform, "name", 2);
		}
		UISprite[] bars = Sprites(t, "bar", 3);
		s.fire = bars[0];
		s.dodge = bars[1];
		s.armor = bars[2];
		s.shine = new Transform[3];
		for(int i = 0; i < 3; i++)
			s.shine[i] = Child(bars[i].transform, "shine").transform;
		s.coinsLabel = Label(t, "coins");
		s.diamondLabel = Label(t, "diamonds");
		s.labelPlane = Label(t, "planeText");
		s.buttonObj = new GameObject[] { Button(t, "HintArrowsL", s), Button(t, "HintArrowsR", s) };
		s.pcPosition = Child(t, "pcPosition").transform;
		s.pcRotation = new Transform[4];
		for(int i = 0; i < 4; i++)
			s.pcRotation[i] = Child(s.pcPosition, "pc" + (i + 1)).transform;
		s.pcNum = new TweenPosition[4];
		for(int i = 0; i < 4; i++){
			s.pcNum[i] = Tween<TweenPosition>(Child(t, "num" + (i + 1)), s, null);
			Button(t, "blueRing" + (i + 1), s);
		}
		s.selectRing = Child(t, "ring").transform;

		GameObject att = Child(t, "AddAttPanel");
		s.attPanelTP = Tween<TweenPosition>(att, s, "AnimaFinish");
		s.attPanelTP.from = new Vector3(0f, -800f, 0f);
		s.return1 = Child(att.transform, "Return1");
		Button(s.return1.transform, "Return1", s);
		s.attBlackSprite = Add<UISprite>(att.transform, "black");
		s.attBlockCollider = Boxed(s.attBlackSprite.gameObject, false);
		s.addAttButton = new GameObject[3];
		UILabel[] upLabels = new UILabel[3];
		UISprite[][] pips = new UISprite[3][];
		for(int i = 0; i < 3; i++){
			s.addAttButton[i] = Button(att.transform, "UpGrade0" + (i + 1), s);
			upLabels[i] = Label(s.addAttButton[i].transform, "price");
			pips[i] = Sprites(s.addAttButton[i].transform, "pip", 5);
		}
		s.upLabel01 = upLabels[0];
		s.upLabel02 = upLabels[1];
		s.upLabel03 = upLabels[2];
		s.upSprite01 = pips[0];
		s.upSprite02 = pips[1];
		s.upSprite03 = pips[2];
		s.PowerfulUpgradeObj = Button(att.transform, "PowerfulUpgrade", s);
		s.PowerfulUpgradeLabel = new UILabel[3];
		for(int i = 0; i < 3; i++)
			s.PowerfulUpgradeLabel[i] = Label(Button(s.PowerfulUpgradeObj.transform, "PowerfulUpgrade" + (i + 1), s).transform, "price");
		s.instensifyFullArrange = Sprites(att.transform, "full", 9);
		att.transform.localPosition = s.attPanelTP.from;

		s.BuyButton = Button(t, "Buy", s);
		s.buySprite = s.BuyButton.AddComponent<UISprite>();
		s.Line = Add<UISprite>(t, "line");
		s.lockObj = Child(t, "lock");
		s.planePrice = Label(s.lockObj.transform, "price");
		s.Go = Child(t, "Go");
		GameObject confirm = Button(s.Go.transform, "Confirm", s);
		s.continueBoxCollider = Boxed(confirm, true);
		s.selectPlaneStart = confirm.AddComponent<UITexture>();
		s.selectPlaneStart.material = new Material();
		Tween<TweenScale>(confirm, s, null);
		s.Deblocking = Button(t, "Deblocking", s);
		s.deblockingBoxCollider = Boxed(s.Deblocking, false);
		Buttons(t, s, "Return", "Pay");
		s.functionEnable = PopupPrefab("FunctionEnable", "close");
		return root;
	}

	/// <summary>
	/// Level select: a button per level, "1" to "10", and Return; the timed gift (Gift) and the
	/// skill stock (SkillProps) sit on this screen.
	/// </summary>
	static GameObject SelectLevelsPrefab () {
		GameObject root = Host.Prefab("SelectLevels_new");
		SelectLevels s = root.AddComponent<SelectLevels>();
		s.loading = LoadingPrefab();
		s.goldLabel = Label(root.transform, "gold");
		for(int i = 1; i <= 10; i++)
			Button(root.transform, i.ToString(), s);
		Buttons(root.transform, s, "Return");

		Gift gift = Add<Gift>(root.transform, "Gift");
		gift.wait = Child(gift.transform, "wait");
		gift.timeLabel = Label(gift.wait.transform, "time");
		gift.get = Button(gift.transform, "get", gift, "GetCoins");

		SkillProps props = Add<SkillProps>(root.transform, "SkillProps");
		props.skillLabel = new UILabel[4];
		for(int i = 0; i < 5; i++){
			GameObject button = Button(props.transform, "Skill0" + (i + 1), props);
			if(i < 4)
				props.skillLabel[i] = Label(button.transform, "num");
		}
		return root;
	}

	static readonly string[] hints = {
		"Touch or slide anywhere to move the plane.",
		"Lift your finger to slow time and change weapons.",
		"The bomb clears every enemy bullet on the screen.",
		"A wingman flies beside you and fires too.",
		"Upgrade fire, dodge and armour in plane select.",
		"Pick up the weapon props to switch fire type.",
		"Coins come from downed enemies and the timed gift.",
		"Bosses wait at the end of every level.",
		"Missiles find the nearest enemy by themselves.",
		"Heal when your blood runs low."
	};

	/// <summary>
	/// The loading screen level select opens: a spinner and a hint that changes every second.
	/// </summary>
	static GameObject LoadingPrefab () {
		GameObject root = Host.Prefab("Loading");
		Loading s = root.AddComponent<Loading>();
		s.load = Child(root.transform, "load").transform;
		s.black = Add<UITexture>(root.transform, "black");
		s.textLabel = Label(root.transform, "hint");
		s.textString = hints;
		return root;
	}

	/// <summary>
	/// The diamond shop: its intro and outro call AnimaFinish.
	/// </summary>
	static GameObject ShopPrefab () {
		GameObject root = Host.Prefab("Shop");
		Shop s = root.AddComponent<Shop>();
		s.tween = Panel(s);
		s.changeLabel = Label(root.transform, "offer");
		s.changeTexture = Add<UITexture>(root.transform, "offerMark");
		s.payment29 = Child(root.transform, "payment29").transform;
		Buttons(root.transform, s, "1", "2", "3");
		Button(s.payment29, "4", s);
		Buttons(root.transform, s, "Return");
		return root;
	}

	/// <summary>
	/// The billing dialog: two layouts (state1 with back, state2 with back1) on three backgrounds.
	/// </summary>
	static GameObject BillingPrefab () {
		GameObject root = Host.Prefab("Billing_new2");
		Billing s = root.AddComponent<Billing>();
		s.titleText = Label(root.transform, "title");
		s.BG = Child(root.transform, "BG");
		s.BG2 = Child(root.transform, "BG2");
		s.BG3 = Child(root.transform, "BG3");
		s.state1 = Child(root.transform, "state1");
		s.state2 = Child(root.transform, "state2");
		Button(s.state1.transform, "back", s);
		Button(s.state2.transform, "back1", s);
		Buttons(root.transform, s, "Buy");
		return root;
	}

	/// <summary>
	/// Settings: the tabs call Music, Help and Aboat directly, the switch calls OpenMusic (which
	/// saves); On, Off, Music and Exit go through ButtonMessage.
	/// </summary>
	static GameObject SettingPrefab () {
		GameObject root = Host.Prefab("Setting");
		Transform t = root.transform;
		Setting s = root.AddComponent<Setting>();
		s.SpriteAlpha = new UITexture[6];
		string[] tabs = { "MusicTab", "Music", "HelpTab", "Help", "AboutTab", "Aboat" };
		for(int i = 0; i < 3; i++){
			GameObject tab = Button(t, tabs[2 * i], s, tabs[2 * i + 1]);
			s.SpriteAlpha[2 * i] = Add<UITexture>(tab.transform, "normal");
			s.SpriteAlpha[2 * i + 1] = Add<UITexture>(tab.transform, "selected");
		}
		s.MusicObj = Child(t, "MusicObj");
		Buttons(s.MusicObj.transform, s, "On", "Off", "Music");
		Button(s.MusicObj.transform, "OpenMusic", s, "OpenMusic");
		s.ring = Child(s.MusicObj.transform, "ring");
		s.MusicOnOff = Child(s.MusicObj.transform, "MusicOnOff");
		s.bgTexture = Child(t, "bgTexture").transform;
		s.helpLabel = Label(t, "helpText", "Touch to fly, lift to slow time.");
		s.helpTexture = Add<UITexture>(t, "helpImage");
		s.textLabel = Label(t, "aboutText", "A vertical shooter.");
		s.textTexture = Add<UITexture>(t, "aboutImage");
		Buttons(t, s, "Exit");
		return root;
	}

	static GameObject HelpPrefab () {
		GameObject root = Host.Prefab("Help");
		Help s = root.AddComponent<Help>();
		s.tween = Panel(s);
		Buttons(root.transform, s, "Return");
		return root;
	}

	/// <summary>
	/// The achievement screen: a sprite for each of the eight UIManager.GameAchievement entries.
	/// </summary>
	static GameObject AchievementPrefab () {
		GameObject root = PopupPrefab("Achievement", "Return");
		root.GetComponent<Popup>().achievement = Sprites(root.transform, "achievement", 8);
		return root;
	}

	/// <summary>
	/// A screen that only closes: its buttons send their names to its Popup.
	/// </summary>
	static GameObject PopupPrefab (string name, params string[] buttons) {
		GameObject root = Host.Prefab(name);
		Buttons(root.transform, root.AddComponent<Popup>(), buttons);
		return root;
	}

	/// <summary>
	/// The unlock-levels popup: its four images come from StreamingAssets/unlockLevels.
	/// </summary>
	static GameObject UnlockLevelsPrefab () {
		GameObject root = Host.Prefab("UnlockLevels");
		UnlockLevels s = root.AddComponent<UnlockLevels>();
		s.obj = Child(root.transform, "content");
		s.unlock = new UITexture[4];
		for(int i = 0; i < 4; i++)
			s.unlock[i] = Add<UITexture>(s.obj.transform, "image" + i);
		Buttons(s.obj.transform, s, "unlock");
		Buttons(root.transform, s, "close");
		return root;
	}
}
