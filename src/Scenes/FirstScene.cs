// The scene and prefab data that Unity keeps as assets, written as code: the first scene.
using UnityEngine;

public static partial class Scenes {

	/// <summary>
	/// The root UIManager, kept across level loads by UIManager itself, with the UI camera and the
	/// parent of every menu, the menu backdrop animation and its camera. UIManager's Start opens
	/// the title screen.
	/// </summary>
	static void FirstScene () {
		Bullets();
		GameObject root = new GameObject("UIManager");
		UIManager ui = root.AddComponent<UIManager>();
		PCManager pcm = root.AddComponent<PCManager>();
		root.AddComponent<AudioSource>().loop = true;

		GameObject cam = Child(Child(root.transform, "UI Root (2D)").transform, "Camera");
		ui.uiCamera = cam.AddComponent<Camera>();
		ui.uiCamera.orthographic = true;
		ui.uiParent = Child(cam.transform, "UIParent").transform;
		ui.texEffectsParent = Child(cam.transform, "TexEffects").transform;

		GameObject anima = Child(root.transform, "UIAnima");
		anima.tag = "UIAnimaTag";
		anima.AddComponent<Animation>().clip = "MainMenuLoop";
		GameObject animaCamera = Child(anima.transform, "UIAnimaCamera");
		animaCamera.tag = "uiAnimaCameraTag";
		animaCamera.AddComponent<Camera>();

		ui.Tap = Clip("Tap");
		ui.jinbi = Clip("jinbi");
		ui.zidans = new AudioClip[] { Clip("zidan0"), Clip("zidan1"), Clip("zidan2") };
		ui.musics = new AudioClip[] { Clip("menuMusic"), Clip("levelMusic1"), Clip("levelMusic2"), Clip("levelMusic3") };
		ui.unlockLevels = UnlockLevelsPrefab().transform;

		// one menu prefab per UIManager.UISTATE, in its order
		GameObject[] menus = {
			WaitStartPrefab(), MainMenuPrefab(), SelectPlanePrefab(), SelectLevelsPrefab(), ShopPrefab(),
			BillingPrefab(), SettingPrefab(), AchievementPrefab(), PopupPrefab("About", "Return"), HelpPrefab(),
			GameRunPrefab(), PausePrefab(), GameWinPrefab(), GameFailPrefab(), GuidePrefab()
		};
		ui.currentMenu = new UIMenu[menus.Length];
		for(int i = 0; i < menus.Length; i++){
			ui.currentMenu[i] = new UIMenu();
			ui.currentMenu[i].obj = menus[i].transform;
		}

		for(int i = 0; i < pcm.pc.Length; i++)
			pcm.pc[i].obj = PlanePrefab("Plane0" + (i + 1)).transform;
		pcm.wingman = new Transform[] { WingmanPrefab("WingmanL", -3f).transform, WingmanPrefab("WingmanR", 3f).transform };
		GameObject bomb = Host.Prefab("Bomb");
		bomb.AddComponent<AudioSource>().clip = Clip("bomb");
		bomb.AddComponent<Skill02>().audio2 = Clip("boom");
		pcm.skill = bomb;
	}
}
