// The scene and prefab data that Unity keeps as assets, written as code: the in-game screens.
using UnityEngine;

public static partial class Scenes {

	/// <summary>
	/// The in-game screen, tagged GameRunTag. "bg" covers the screen: a finger on it is "down",
	/// lifting it "up". The weapon panel (planeMenu: A_1, L_1, M_1 and the faded textures) shows in
	/// slow motion, when its colliders come on. The bomb and wingman sit under "_left"; the fire
	/// test panel (TestFire) is on this screen too.
	/// </summary>
	static GameObject GameRunPrefab () {
		GameObject root = Host.Prefab("GameRun");
		root.tag = "GameRunTag";
		Transform t = root.transform;
		GameRun s = root.AddComponent<GameRun>();
		s.Diamond = Label(t, "diamond");
		s.lifeLabel = Label(t, "life");
		s.goldLabel = Label(t, "gold");
		s.scoreLabel = Label(t, "score");
		s.bloodObj = Add<UISprite>(t, "blood");
		s.fireSprite = Add<UISprite>(t, "fire");

		GameObject bg = Child(t, "bg");
		MyUIButton1 touch = bg.AddComponent<MyUIButton1>();
		touch.sendTarget = t;
		touch.functionName = "ButtonMessage";

		// the bomb and wingman (held down: own name and "down"), then skills 2 and 3; their
		// colliders wait for the cooldown sprites
		Transform left = Child(t, "_left").transform;
		string[] props = { "_bomb", "Skill02", "Skill03", "_wingman" };
		s.propBox = new BoxCollider[4];
		s.propWaitSprite = new UISprite[4];
		s.uilabel2 = new UILabel[2];
		s.uitexture = new UITexture[2];
		for(int i = 0; i < 4; i++){
			GameObject prop;
			if(i == 0 || i == 3){
				prop = Child(left, props[i]);
				MyUIButton1 button = prop.AddComponent<MyUIButton1>();
				button.sendTarget = t;
				button.functionName = "ButtonMessage";
				s.uilabel2[i / 3] = Label(prop.transform, "count");
				s.uitexture[i / 3] = Add<UITexture>(prop.transform, "buy");
			}else{
				prop = Button(t, props[i], s);
			}
			s.propBox[i] = Boxed(prop, true);
			s.propWaitSprite[i] = Add<UISprite>(prop.transform, "wait");
			s.propWaitSprite[i].fillAmount = 0f;
		}
		Buttons(t, s, "Skill01", "Skill04", "Skill05", "Pause");
		s.skillLabel = new UILabel[4];
		for(int i = 0; i < 4; i++)
			s.skillLabel[i] = Label(t.Find("Skill0" + (i + 1)), "num");

		GameObject tip = Button(t, "SkillTip", s);
		TweenTransform tipTween = Tween<TweenTransform>(tip, s, null);
		tipTween.from = Child(t, "tipHidden").transform;
		tipTween.to = Child(t, "tipShown").transform;
		s.skillTipTT = tipTween;
		s.skillTipSprite = Add<UISprite>(tip.transform, "icon");
		s.skillTipBG = Add<UISprite>(tip.transform, "frame");
		s.skillTipName = Add<UISprite>(tip.transform, "name");
		s.skilltip = Child(t, "skilltip");
		s.sikllStealth = Child(t, "stealth");

		s.planeMenuPosition = Child(t, "planeMenu").transform;
		s.someCollider = new BoxCollider[3];
		string[] weapons = { "A_1", "L_1", "M_1" };
		for(int i = 0; i < 3; i++)
			s.someCollider[i] = Boxed(Button(s.planeMenuPosition, weapons[i], s), false);
		s.alpha = new TweenAlpha[11];
		for(int i = 0; i < 11; i++){
			GameObject fade = Child(s.planeMenuPosition, "fade" + i);
			fade.AddComponent<UITexture>();
			s.alpha[i] = Tween<TweenAlpha>(fade, s, null);
			s.alpha[i].from = 0f;
		}
		s.stopPosition = new TweenPosition[] { Tween<TweenPosition>(Child(s.planeMenuPosition, "slide"), s, null) };
		s.stopTexture = new UITexture[8];
		for(int i = 0; i < 8; i++)
			s.stopTexture[i] = Add<UITexture>(s.planeMenuPosition, "stop" + i);
		s.uilabel = new UILabel[] { Label(s.planeMenuPosition, "bombHint"), Label(s.planeMenuPosition, "wingmanCount") };

		s.rengzhadan = Blank("RengZhaDan");
		s.superGiftObj = GiftTipPrefab();

		TestFire test = Add<TestFire>(t, "TestFire");
		test.la = new UILabel[] { Label(test.transform, "level"), Label(test.transform, "type") };
		for(int i = 1; i <= 6; i++)
			Button(test.transform, i.ToString(), test);
		return root;
	}

	/// <summary>
	/// The pause screen: Continue goes back to play.
	/// </summary>
	static GameObject PausePrefab () {
		GameObject root = Host.Prefab("Pause");
		Buttons(root.transform, root.AddComponent<Pause>(), "Continue");
		return root;
	}

	/// <summary>
	/// The tutorial, a fresh clone per step: the text box "Next" (tap to go on) with the typed label
	/// and its arrow, the hints that each step shows.
	/// </summary>
	static GameObject GuidePrefab () {
		GameObject root = Host.Prefab("Guide");
		Guide s = root.AddComponent<Guide>();
		s.bg = Inactive(root.transform, "mask");
		s.bg.AddComponent<UITexture>();
		GameObject box = Button(root.transform, "Next", s, "Next");
		s.rectPositon = box.transform;
		s.guideLabel = Label(box.transform, "text");
		s.next = Add<UITexture>(box.transform, "arrow");
		s.fingerMove = Inactive(root.transform, "fingerMove");
		s.fingerUp = Inactive(root.transform, "fingerUp");
		s.fingerUp.AddComponent<TweenPosition>();
		s.fingerBomb = Inactive(root.transform, "fingerBomb").AddComponent<TweenPosition>();
		return root;
	}

	/// <summary>
	/// The won screen: its tweens call AnimaFinish; the tally plays on the root's AudioSource.
	/// </summary>
	static GameObject GameWinPrefab () {
		GameObject root = Host.Prefab("GameWin");
		root.AddComponent<AudioSource>().clip = Clip("win");
		GameWin s = root.AddComponent<GameWin>();
		s.tween = Panel(s);
		s.curLevelGetGolds = Label(root.transform, "levelGolds");
		s.scoreLabel = Label(root.transform, "score");
		s.goldLabel = Label(root.transform, "gold");
		s.enemeLabel = new UILabel[6];
		for(int i = 0; i < 6; i++)
			s.enemeLabel[i] = Label(root.transform, "enemy" + (i + 1));
		Buttons(root.transform, s, "Return", "Next");
		return root;
	}

	/// <summary>
	/// The game-over screen: its tweens call AnimaFinish; a lost game may lead on to LeadUpAtt.
	/// </summary>
	static GameObject GameFailPrefab () {
		GameObject root = Host.Prefab("GameFail");
		root.AddComponent<AudioSource>().clip = Clip("fail");
		GameFail s = root.AddComponent<GameFail>();
		s.tween = Panel(s);
		s.timerLabel = Label(root.transform, "timer");
		s.plane = Child(root.transform, "plane");
		s.plane1 = Child(root.transform, "plane1");
		s.leadUpAttPrefab = LeadUpAttPrefab();
		Buttons(root.transform, s, "Return", "Resurgence", "Buy", "Return1");
		return root;
	}

	static GameObject LeadUpAttPrefab () {
		GameObject root = Host.Prefab("LeadUpAtt");
		LeadUpAtt s = root.AddComponent<LeadUpAtt>();
		s.plane = Child(root.transform, "plane");
		Buttons(root.transform, s, "Shop", "Return");
		return root;
	}

	static GameObject GiftTipPrefab () {
		GameObject root = Host.Prefab("GiftTip");
		GiftTip s = root.AddComponent<GiftTip>();
		Buttons(root.transform, s, "close", "buy");
		return root;
	}
}
