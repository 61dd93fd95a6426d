/*
 * Shared helpers for in-game tests, then tests of the in-game jobs. PlayTest clears the UI parent,
 * loads the level scene, sets curLevelID and switches UIManager to GameRun, then lets time pass.
 * Its other helpers read HUD labels, find pooled prefabs and their active copies, build bare test
 * objects, and fail on any error the host logged. GameTests drive the real components through Cmd
 * presses or through minimal objects (enemies, guns, pickups, terrain, effects) built beside the
 * plane and the scrolling Control. They then check stats, labels and pools after Host.Run steps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// What the in-game tests share: joining a level as the game does, the HUD labels and the level's pools.
/// </summary>
public abstract class PlayTest : GameTest {
	/// <summary>
	/// Pcm is the live plane manager; Plane indexes its plane list by currentPC on every read, so
	/// it follows later changes of the selected plane.
	/// </summary>
	protected static PCManager Pcm { get { return PCManager.PCManagerScript; } }
	protected static PlaneData Plane { get { return Pcm.pc[Pcm.currentPC]; } }

	/// <summary>
	/// Joins level `level` as Loading does; by default past the first 3 s in which GameRun takes no press.
	/// </summary>
	protected static void Play (int level = 0, float seconds = 2.2f) {
		// Screens already under uiParent are destroyed first, so Screen lookups afterwards find
		// only those the level opens.
		foreach(Transform screen in UIManager.UIManagerScript.uiParent)
			Object.Destroy(screen.gameObject);
		// Scene names count from one: level 0 loads GameScene01 and level 3 loads GameScene04.
		Host.LoadScene("GameScene0" + (level + 1));
		UIManager.curLevelID = level;
		UIManager.UIManagerScript.Init();
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameRun);
		Host.Run(seconds);
	}

	protected static string Hud (string path) {
		return Label("GameRun(Clone)/" + path);
	}

	protected static GameObject Pool (string prefab) {
		// Returns the prefab itself, not a copy; InstantiateObject takes it to draw a copy from
		// the pool. First throws if no buffer entry has that prefab name.
		return GameObject.Find("ObjectBuffer").GetComponent<ObjectBuffer>().buffer.First(b => b.prefab.name == prefab).prefab;
	}

	protected static GameObject[] Active (string prefab) {
		// Pooled copies sit under a child named after the prefab, in ObjectBuffer or else
		// PropBuffer; only active ones count, so a copy put back drops out. If neither holder
		// exists, the null reference throws.
		return (GameObject.Find("ObjectBuffer/" + prefab) ?? GameObject.Find("PropBuffer/" + prefab)).transform.Cast<Transform>().Select(t => t.gameObject).Where(g => g.activeSelf).ToArray();
	}

	/// <summary>
	/// Builds a bare object carrying one component of type T at pos; Enemy passes layer 8.
	/// </summary>
	protected static T Make<T> (string name, Vector3 pos, int layer = 0) where T : Component {
		GameObject go = new GameObject(name);
		go.layer = layer;
		go.transform.position = pos;
		return go.AddComponent<T>();
	}

	protected static void Clean () {
		// Distinct joins each logged error once into the failure message, even when it was logged
		// many times.
		Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors.Distinct()));
	}

	/// <summary>
	/// Start leads to plane select and Confirm to level select, with 2 s after each for the screen
	/// to change.
	/// </summary>
	protected void ToLevelSelect () {
		Cmd("press Start");
		Cmd("wait 2");
		Cmd("press Confirm");
		Cmd("wait 2");
	}
}

/// <summary>
/// The in-game jobs, each through the game's own code as the first scene joins it.
/// </summary>
public class GameTests : PlayTest {
	[Fact]
	public void InGameScreenFollowsTheGame () {
		// Reaches the level as a player does (title, plane ring, confirm, level button 1), with
		// the guide marked done and 7 diamonds to show on the HUD.
		UIManager.isGuideFinished = 1;
		UIManager.diamond = 7;
		Cmd("press Start");
		Cmd("wait 2");
		Cmd("press blueRing1");
		Cmd("wait 1");
		Cmd("press Confirm");
		Cmd("wait 2");
		Cmd("press 1");
		Cmd("wait 3");
		Assert.NotNull(Screen("GameRun"));
		Assert.Equal("7", Hud("diamond"));
		Assert.Equal("1", Hud("life"));
		// The blood bar is read before any damage; it is checked at the end as full, 1.
		float bar = GameObject.Find("GameRun(Clone)/blood").GetComponent<UISprite>().fillAmount;
		// Every HUD source is set at once, then 0.2 s lets the HUD refresh; gold reads 30 after
		// adding 30, so the balance starts at 0 here.
		UIManager.golds += 30;
		UIManager.score = 450;
		UIManager.skillNum[0] = 3;
		UIManager.skillNum[3] = 2;
		UIManager.ScreenNpcNum = 6;
		Pcm.SetType(2);
		// 65 damage from 100 leaves 35 blood, a 0.35 fill; SetType(2) shows the A sprite.
		Pcm.PCApplyDamage(65);
		Host.Run(0.2f);
		Assert.Equal("30", Hud("gold"));
		Assert.Equal("[4F2F4F]得分 ：450", Hud("score"));
		Assert.Equal("x3", Hud("_left/_bomb/count"));
		Assert.Equal("x2", Hud("_left/_wingman/count"));
		Assert.Equal("A", Screen("GameRun").GetComponent<GameRun>().fireSprite.spriteName);
		Assert.Equal(0.35f, GameObject.Find("GameRun(Clone)/blood").GetComponent<UISprite>().fillAmount, 3);
		// With six enemies on screen the skill tip shows B_01; once the count drops to 0 it shows
		// Blood_01 within 2.2 s.
		UISprite tip = GameObject.Find("GameRun(Clone)/SkillTip/icon").GetComponent<UISprite>();
		Assert.Equal("B_01", tip.spriteName);
		UIManager.ScreenNpcNum = 0;
		Host.Run(2.2f);
		Assert.Equal("Blood_01", tip.spriteName);
		Clean();
		Assert.Equal(1f, bar);
	}

	[Fact]
	public void BombAndWingmanSpendTheirStock () {
		UIManager.isGuideFinished = 1;
		Play(1);
		Host.Run(6f);
		UIManager.skillNum[0] = 1;
		UIManager.skillNum[3] = 1;
		// An enemy bullet placed 20 ahead and 5 across tests that the bomb clears bullets: after
		// the press it is inactive.
		GameObject bullet = ObjectBuffer.InstantiateObject(Pool("Bullet02"), Pcm.pcObj.position + new Vector3(5f, 0f, 20f), Quaternion.identity);
		Cmd("press _bomb");
		Assert.Equal(0, UIManager.skillNum[0]);
		Assert.NotNull(GameObject.Find("Bomb(Clone)"));
		Assert.False(bullet.activeSelf);
		// The wingman press spends its stock and attaches a right wingman; fire level then reads
		// 3.
		Cmd("press _wingman");
		Assert.Equal(0, UIManager.skillNum[3]);
		Assert.NotNull(Pcm.pcObj.Find("WingmanR(Clone)"));
		Assert.Equal(3, Plane.fireLevel);
		Clean();
	}

	[Fact]
	public void WeaponsSlowMotionSkillsPurchaseAndPause () {
		UIManager.isGuideFinished = 1;
		Play(1);
		// A hold and release on the background drops time to 0.1; choosing A_1 sets fire type 1,
		// shown as L, and brings play speed back to 1.5.
		Cmd("hold bg 240 300");
		Cmd("release");
		Assert.Equal(0.1f, Time.timeScale);
		Cmd("press A_1");
		Assert.Equal(1, Plane.fireType);
		Assert.Equal(1.5f, Time.timeScale);
		Assert.Equal("L", Screen("GameRun").GetComponent<GameRun>().fireSprite.spriteName);
		// Five stocks: index 0 bombs, 3 wingmen, 4 left empty.
		UIManager.skillNum = new[] { 2, 1, 1, 1, 0 };
		UIManager.ScreenNpcNum = 6;
		Host.Run(0.2f);
		// With six enemies on screen, pressing the tip fires a bomb, leaving one.
		Cmd("press SkillTip");
		Assert.NotNull(GameObject.Find("Bomb(Clone)"));
		UIManager.ScreenNpcNum = 0;
		// Skill01 to Skill04 each spend one of their stock: Skill01 takes the last bomb, Skill02
		// heals the 60 damage back to 100, Skill03 sets fire type 2 and shows 0 left, and Skill04
		// adds a wingman.
		Pcm.PCApplyDamage(60);
		Cmd("press Skill01");
		Cmd("press Skill02");
		Assert.Equal(100, PCManager.blood);
		Cmd("press Skill03");
		Assert.Equal(2, Plane.fireType);
		Assert.Equal("0", Hud("Skill03/num"));
		Cmd("press Skill04");
		Assert.NotNull(Pcm.pcObj.Find("WingmanR(Clone)"));
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, UIManager.skillNum);
		// With no bombs left, Skill01 asks purchase 11; answered unpaid, play goes on at 1.5 with
		// no bomb added.
		Cmd("press Skill01");
		Cmd("wait 1");
		Assert.Equal(new[] { 11 }, MMSDK.Asked);
		Assert.Equal(UIManager.UISTATE.GameRun, UIManager.UIManagerScript.uiState);
		Assert.Equal(1.5f, Time.timeScale);
		Assert.Equal(0, UIManager.skillNum[0]);
		// Pause stops time; Continue closes the pause screen, returns to GameRun at 1.5 and clears
		// isClickButton.
		Cmd("press Pause");
		Assert.Equal(0f, Time.timeScale);
		Cmd("press Continue");
		Assert.Null(Screen("Pause"));
		Assert.Equal(UIManager.UISTATE.GameRun, UIManager.UIManagerScript.uiState);
		Assert.Equal(1.5f, Time.timeScale);
		Assert.False(UIManager.isClickButton);
		Clean();
	}

	[Fact]
	public void TutorialTypesItsTextAndWaitsForNext () {
		// At 0.4 s into level 0 the guide has typed only the start of its first text, under 20
		// characters, with time stopped.
		Play(0, 0.4f);
		Guide guide = Screen("Guide").GetComponent<Guide>();
		string typed = guide.guideLabel.text;
		Assert.StartsWith("您好！", typed);
		Assert.True(typed.Length < 20, typed);
		Assert.Equal(0f, Time.timeScale);
		// Next while the text is typing keeps the first step and disables the Next button; it is
		// enabled again 1 s later.
		Cmd("press Next");
		Assert.StartsWith("您好！", guide.guideLabel.text);
		Assert.False(guide.next.enabled);
		Host.Run(1f);
		Assert.True(guide.next.enabled);
		// Drags during the guide leave the plane's x unchanged.
		Vector3 plane = Pcm.pcObj.position;
		Cmd("hold bg 240 300");
		Cmd("hold bg 300 300");
		Cmd("release");
		Assert.Equal(plane.x, Pcm.pcObj.position.x);
		// After Next and 1.5 s, the second text is typed and the finger-move hint is shown.
		Cmd("press Next");
		Host.Run(1.5f);
		Assert.StartsWith("首先用手指", guide.guideLabel.text);
		Assert.True(guide.fingerMove.activeSelf);
		Clean();
	}

	[Fact]
	public void LevelWonTalliesUnlocksAndMovesOn () {
		// BossDead ends level 1. The win screen shows kills per enemy type with a colour prefix,
		// the score and the level's gold, and level index 2 is unlocked; Restart shows the unlock
		// was saved.
		Play(1);
		UIManager.enemyNum[0] = 4;
		UIManager.enemyNum[2] = 2;
		UIManager.score = 1500;
		UIManager.golds += 120;
		UIManager.UIManagerScript.BossDead();
		Host.Run(1.5f);
		Assert.Equal("[4cca00]4", Label("GameWin(Clone)/enemy1"));
		Assert.Equal("[4cca00]2", Label("GameWin(Clone)/enemy3"));
		Assert.Equal("1500", Label("GameWin(Clone)/score"));
		Assert.Equal("120", Label("GameWin(Clone)/levelGolds"));
		Assert.Equal(1, UIManager.levelUnlock[2]);
		Restart();
		Assert.Equal(1, UIManager.levelUnlock[2]);
		// From the win screen of level 2, Next leads to level select; from level 3, Return leads
		// to the title screen. Both close GameRun.
		Play(2);
		UIManager.UIManagerScript.BossDead();
		Host.Run(0.5f);
		Cmd("press Next");
		Host.Run(0.5f);
		Assert.NotNull(Screen("SelectLevels_new"));
		Assert.Null(Screen("GameRun"));
		Assert.Null(Screen("GameWin"));
		Play(3);
		UIManager.UIManagerScript.BossDead();
		Host.Run(0.5f);
		Cmd("press Return");
		Host.Run(0.5f);
		Assert.NotNull(Screen("WaitStart"));
		Assert.Null(Screen("GameRun"));
		Clean();
	}

	[Fact]
	public void GameOverCountsDownAndLeadsToUpgrades () {
		// Game over shows 9999 on the countdown; Return opens the upgrade suggestion LeadUpAtt.
		Play(1);
		Pcm.PCApplyDamage(100);
		Host.Run(2.5f);
		Assert.Equal("9999", Label("GameFail(Clone)/timer"));
		Cmd("press Return");
		Host.Run(0.5f);
		Assert.Null(Screen("GameFail"));
		Assert.NotNull(Screen("LeadUpAtt"));
		// the shop opened from the suggestion closes back onto it
		Cmd("press Shop");
		Host.Run(0.5f);
		Cmd("press Return");
		Host.Run(0.5f);
		Assert.Null(Screen("Shop"));
		// A second Return leaves the suggestion for plane select, and GameRun is gone.
		Cmd("press Return");
		Host.Run(0.5f);
		Assert.NotNull(Screen("SelectPlane_new"));
		Assert.Null(Screen("LeadUpAtt"));
		Assert.Null(Screen("GameRun"));
		Play(1);
		Pcm.PCApplyDamage(100);
		Host.Run(0.5f);
		// the countdown's last tick, 20000 s in
		typeof(GameFail).GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Screen("GameFail").GetComponent<GameFail>(), 1);
		// With the private timer forced to 1 by reflection, the next tick ends the countdown and
		// leads to plane select, as Return does.
		Host.Run(2.5f);
		Assert.NotNull(Screen("SelectPlane_new"));
		Assert.Null(Screen("GameRun"));
		Clean();
		Cmd("press Confirm");
		Host.Run(2f);
		Assert.NotNull(Screen("SelectLevels_new"));
	}

	[Fact]
	public void TimedGiftCountsDownAndPays () {
		ToLevelSelect();
		// giftTime is counted in seconds: 3725 is 1 h 2 min 5 s, shown as 01:02:05.
		UIManager.giftTime = 3725;
		Host.Frame(0.01f);
		Assert.Equal("01:02:05", Label("SelectLevels_new(Clone)/Gift/wait/time"));
		// Running 10 s takes exactly 10 off, 3725 to 3715.
		Host.Run(10f, 0.4f);
		Assert.Equal(3715, UIManager.giftTime);
		// At 1 s left the gift becomes collectable. get pays 200 gold, shown as c200, restarts the
		// wait at 00:10:00 and removes the get button.
		UIManager.giftTime = 1;
		Host.Run(1.2f);
		Cmd("press get");
		Assert.Equal(200, UIManager.golds);
		Assert.Equal("c200", Label("SelectLevels_new(Clone)/gold"));
		Assert.Equal("00:10:00", Label("SelectLevels_new(Clone)/Gift/wait/time"));
		Assert.Null(GameObject.Find("SelectLevels_new(Clone)/Gift/get"));
		Clean();
	}

	[Fact]
	public void GiftTipCloseResumesPlayAndBuyAsksTheGiftPack () {
		UIManager.isGuideFinished = 1;
		Play(1);
		// Skill05 opens the gift tip and stops time; close resumes GameRun at 1.5.
		Cmd("press Skill05");
		Assert.NotNull(Screen("GiftTip"));
		Assert.Equal(0f, Time.timeScale);
		Cmd("press close");
		Assert.Null(Screen("GiftTip"));
		Assert.Equal(UIManager.UISTATE.GameRun, UIManager.UIManagerScript.uiState);
		Assert.Equal(1.5f, Time.timeScale);
		Cmd("press Skill05");
		// buy closes the tip and asks purchase 15; answered unpaid, play resumes and no stock is
		// added.
		Cmd("press buy");
		Assert.Null(Screen("GiftTip"));
		Cmd("wait 1");
		Assert.Equal(new[] { 15 }, MMSDK.Asked);
		Assert.Equal(1.5f, Time.timeScale);
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, UIManager.skillNum);
		Clean();
	}

	[Fact]
	public void SkillPropsShowCountsAndRecordTheChoice () {
		// Level select shows each stock next to Skill01 to Skill04. Pressing Skill03 records focus
		// skillProps and type 2, one less than its button number.
		ToLevelSelect();
		UIManager.skillNum = new[] { 1, 2, 3, 4, 0 };
		Host.Run(0.1f);
		for(int i = 1; i <= 4; i++)
			Assert.Equal(i.ToString(), Label("SelectLevels_new(Clone)/SkillProps/Skill0" + i + "/num"));
		Cmd("press Skill03");
		Assert.Equal("skillProps", UIManager.UIFocus);
		Assert.Equal(2, UIManager.skillPropType);
		Clean();
	}

	[Fact]
	public void UnlockLevelsPopupLoadsBlinksAndCloses () {
		// beauty opens the popup. After 0.3 s each image has a texture; the first image flips
		// within 0.35 s and the first two are out of step.
		Cmd("press beauty");
		UnlockLevels popup = Screen("UnlockLevels").GetComponent<UnlockLevels>();
		Host.Run(0.3f);
		Assert.All(popup.unlock, t => Assert.NotNull(t.mainTexture));
		bool shown = popup.unlock[0].enabled;
		Host.Run(0.35f);
		Assert.NotEqual(shown, popup.unlock[0].enabled);
		Assert.NotEqual(popup.unlock[0].enabled, popup.unlock[1].enabled);
		Cmd("press close");
		Assert.Null(Screen("UnlockLevels"));
		// Opened again and with openAllLevels set to 1, the popup closes itself within 0.1 s.
		Cmd("press beauty");
		UIManager.openAllLevels = 1;
		Host.Run(0.1f);
		Assert.Null(Screen("UnlockLevels"));
		Clean();
	}

	[Fact]
	public void FireTestPanelChangesFireAndAddsWingmen () {
		// The TestFire panel starts at fire 2. Button 1 raises it to 3 and two presses of 2 lower
		// it to 1; 3 and 4 set type 2 and type 1; 5 and 6 add a left and a right wingman.
		Play(1);
		Assert.Equal("fire 2", Hud("TestFire/level"));
		Cmd("press 1");
		Assert.Equal("fire 3", Hud("TestFire/level"));
		Cmd("press 2");
		Cmd("press 2");
		Assert.Equal("fire 1", Hud("TestFire/level"));
		Cmd("press 3");
		Assert.Equal("type 2", Hud("TestFire/type"));
		Cmd("press 4");
		Assert.Equal("type 1", Hud("TestFire/type"));
		Cmd("press 5");
		Cmd("press 6");
		Assert.NotNull(Pcm.pcObj.Find("WingmanL(Clone)"));
		Assert.NotNull(Pcm.pcObj.Find("WingmanR(Clone)"));
		Clean();
	}

	/// <summary>
	/// Builds a pickup of the given type 3 ahead of the plane, offset across by x.
	/// </summary>
	static Props Pickup (int type, float x) {
		return Parts(Make<Props>("prop" + type, Pcm.pcObj.position + new Vector3(x, 0f, 3f)), type);
	}

	/// <summary>
	/// Gives a Props what it reads: five part transforms, one fire renderer, a text effect and a 4
	/// by 4 by 8 trigger box.
	/// </summary>
	static Props Parts (Props p, int type) {
		p.type = type;
		p.props = Enumerable.Range(0, 5).Select(i => new GameObject("part").transform).ToArray();
		p.fireRender = new[] { p.gameObject.AddComponent<MeshRenderer>() };
		p.textEffect = Host.Prefab("text").transform;
		p.gameObject.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 8f);
		p.GetComponent<BoxCollider>().isTrigger = true;
		return p;
	}

	[Fact]
	public void PlaneMovesGetsHurtAndTakesPickups () {
		Play(1);
		Vector3 start = UIManager.planeXY;
		// A drag from 240,300 to 300,330 moves planeXY by the same 60 and 30.
		Cmd("hold bg 240 300");
		Cmd("hold bg 300 330");
		Assert.Equal(start.x + 60f, UIManager.planeXY.x, 0);
		Assert.Equal(start.y + 30f, UIManager.planeXY.y, 0);
		// An enemy Bullet02 at the plane costs 10 blood, 100 to 90.
		ObjectBuffer.InstantiateObject(Pool("Bullet02"), Pcm.pcObj.position, Quaternion.identity);
		Host.Run(0.1f);
		Assert.Equal(90, PCManager.blood);
		// After 50 more damage (40 blood), pickups of types 0, 2, 3, 4 and 6 are placed across x
		// from -1.5 to 1.5. Together they bring blood to 70, set fire type 1 at level 2, add a
		// left wingman and pay 10 gold.
		Pcm.PCApplyDamage(50);
		int golds = UIManager.golds;
		foreach(int type in new[] { 0, 2, 3, 4, 6 })
			Pickup(type, (type - 3) * 0.5f);
		Host.Run(1f);
		Assert.Equal(70, PCManager.blood);
		Assert.Equal(1, Plane.fireType);
		Assert.Equal(2, Plane.fireLevel);
		Assert.NotNull(Pcm.pcObj.Find("WingmanL(Clone)"));
		Assert.Equal(golds + 10, UIManager.golds);
		// pickups reused from their pool come back as they were made
		GameObject heal = Host.Prefab("heal"), coin = Host.Prefab("coin");
		Parts(heal.AddComponent<Props>(), 0);
		Parts(coin.AddComponent<Props>(), 7);
		coin.AddComponent<Rigidbody>();
		// The buffer list is set while the holder is inactive, so it is in place when the
		// component wakes on activation.
		GameObject holder = new GameObject("PropBuffer");
		holder.SetActive(false);
		holder.AddComponent<ObjectBuffer>().buffer = new[] { new Buffer { prefab = heal, bufferSize = 1 }, new Buffer { prefab = coin, bufferSize = 1 } };
		holder.SetActive(true);
		// The heal at the plane is taken and goes inactive. The next heal, 15 to the side, reuses
		// that single copy (buffer size 1), which comes back active.
		GameObject h = ObjectBuffer.InstantiateObject(heal, Pcm.pcObj.position, Quaternion.identity);
		Host.Run(1f);
		Assert.False(h.activeSelf);
		ObjectBuffer.InstantiateObject(heal, Pcm.pcObj.position + new Vector3(15f, 0f, 0f), Quaternion.identity);
		Host.Run(1f);
		Assert.True(h.activeSelf);
		// Coins dropped 75 above the plane reach it within 6 s and pay 10 each, twice, so a reused
		// coin still pays.
		for(int i = 1; i <= 2; i++){
			ObjectBuffer.InstantiateObject(coin, Pcm.pcObj.position + new Vector3(0f, 75f, 0f), Quaternion.identity);
			Host.Run(6f);
			Assert.Equal(golds + 10 + 10 * i, UIManager.golds);
		}
		Clean();
	}

	[Fact]
	public void EnemyFireSpawnsFromThePoolMovesHomesAndHurts () {
		Play(1);
		Vector3 c = GameObject.Find("Control").transform.position;
		// A Flower07 ring 20 ahead of Control fires by 0.1 s: 18 bullets every 20 degrees, 0 to
		// 340.
		Flower07 ring = Make<Flower07>("enemy", c + new Vector3(0f, 10f, 20f));
		ring.bullet = Pool("Bullet02");
		ring.bulletPos = new[] { ring.transform };
		ring.intervalTime = 1f;
		Host.Run(0.1f);
		GameObject[] volley = Active("Bullet02");
		Assert.Equal(Enumerable.Range(0, 18).Select(i => i * 20), volley.Select(b => (int)System.Math.Round(b.transform.eulerAngles.y) % 360).OrderBy(a => a));
		Vector3 from = volley[0].transform.position;
		float t = Time.time;
		// After 1 s a second volley makes 36, and each bullet has moved 11 units per second.
		Host.Run(1f);
		Assert.Equal(36, Active("Bullet02").Length);
		Assert.Equal(11f * (Time.time - t), Vector3.Distance(from, volley[0].transform.position), 1);
		Object.Destroy(ring.gameObject);
		// A Bullet01 8 to the right of the plane turns toward it within 0.5 s, its forward
		// pointing to negative x.
		GameObject homing = ObjectBuffer.InstantiateObject(Pool("Bullet01"), Pcm.pcObj.position + new Vector3(8f, 0f, 0f), Quaternion.identity);
		Host.Run(0.5f);
		Assert.True(homing.transform.forward.x < -0.2f, homing.transform.forward.ToString());
		// A Bullet02 at the plane costs 10 blood; 3.5 s later no Bullet02 is active.
		ObjectBuffer.InstantiateObject(Pool("Bullet02"), Pcm.pcObj.position, Quaternion.identity);
		Host.Run(0.1f);
		Assert.Equal(90, PCManager.blood);
		Host.Run(3.5f);
		Assert.Empty(Active("Bullet02"));
		// an enemy's Flower02 fires on the plane's layer, 30 below the level's camera: its volley hits
		int blood = PCManager.blood;
		// Placed 8 above and 8 ahead and turned to face back with a 5 s interval, one volley falls
		// in the 1.5 s run.
		Flower02 gun = Make<Flower02>("enemy", Pcm.pcObj.position + new Vector3(0f, 8f, 8f));
		gun.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		gun.bullet = Pool("Bullet02");
		gun.bulletPos = new[] { gun.transform };
		gun.intervalTime = 5f;
		Host.Run(1.5f);
		Assert.Equal(blood - 10, PCManager.blood);
		Object.Destroy(gun.gameObject);
		// a waiting bullet hurts once; while its particles fade, its muzzle crossing the plane again does nothing
		Host.Run(3f);
		blood = PCManager.blood;
		Transform muzzle = new GameObject("muzzle").transform;
		muzzle.position = Pcm.pcObj.position;
		// as Flower03 fires it: pinned to its muzzle
		System.Func<GameObject> fire = () => {
			GameObject b = ObjectBuffer.InstantiateObject(Pool("Bullet03"), muzzle.position, Quaternion.identity);
			b.GetComponent<Bullet03>().stopPos = muzzle;
			return b;
		};
		// The waiting bullet hurts on its first pass; moving the muzzle away and back costs
		// nothing more, so the loss stays at 10.
		GameObject waiting = fire();
		Host.Run(0.1f);
		muzzle.position += new Vector3(20f, 0f, 0f);
		Host.Run(0.1f);
		muzzle.position = Pcm.pcObj.position;
		Host.Run(0.1f);
		Assert.Equal(blood - 10, PCManager.blood);
		// the bomb returns it once: reused from the pool, it is not returned again early
		muzzle.position += new Vector3(20f, 0f, 0f);
		Host.Run(1.5f);
		Assert.False(waiting.activeSelf);
		// DestroyBullet leaves the new bullet inactive after 1.4 s. Firing until the pool hands
		// that same copy back, it then stays active for 0.5 s.
		GameObject again = fire();
		Pcm.DestroyBullet();
		Host.Run(1.4f);
		Assert.False(again.activeSelf);
		while(fire() != again){
		}
		Host.Run(0.5f);
		Assert.True(again.activeSelf);
		Clean();
	}

	/// <summary>
	/// Records each ApplyDamage amount it receives, so hits can be compared with the expected
	/// damage.
	/// </summary>
	public class Target : MonoBehaviour {
		public List<int> hits = new List<int>();

		void ApplyDamage (int damage) {
			hits.Add(damage);
		}
	}

	/// <summary>
	/// An enemy on layer 8 with a 4-unit box, optionally under a parent such as npcTanks.
	/// </summary>
	static Target Enemy (string name, Vector3 pos, Transform parent = null) {
		Target t = Make<Target>(name, pos, 8);
		t.transform.parent = parent;
		t.gameObject.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 4f);
		return t;
	}

	[Fact]
	public void PlayerBulletsHitForTheFormulaAndMissilesSteer () {
		Play(1);
		Vector3 p = Pcm.pcObj.position;
		// An enemy 12 ahead of the plane is hit within 0.3 s, every hit for 14 at the starting
		// fire type.
		Target ahead = Enemy("enemy", p + new Vector3(0f, 0f, 12f));
		Host.Run(0.3f);
		Assert.NotEmpty(ahead.hits);
		Assert.All(ahead.hits, d => Assert.Equal(14, d));
		Object.Destroy(ahead.gameObject);
		// A PCBullet01 placed 30 ahead with nothing to hit is inactive within 0.8 s.
		GameObject shot = ObjectBuffer.InstantiateObject(Pool("PCBullet01"), p + new Vector3(0f, 0f, 30f), Quaternion.identity);
		Host.Run(0.8f);
		Assert.False(shot.activeSelf);
		// Type 2 fires PCBullet02 missiles from muzzle points on the plane. With two tanks under
		// npcTanks, they hit the near one for 44 and never the far one 60 ahead.
		Pcm.SetType(2);
		Host.Run(0.3f);
		GameObject missile = Active("PCBullet02")[0];
		Assert.Contains(Pcm.pcObj.GetComponentsInChildren<Transform>(), m => m.name.StartsWith("muzzle") && m.position == missile.transform.position);
		Transform tanks = UIManager.UIManagerScript.npcTanks;
		Target near = Enemy("near", p + new Vector3(-8f, 0f, 20f), tanks);
		Target far = Enemy("far", p + new Vector3(15f, 0f, 60f), tanks);
		Host.Run(2f);
		Assert.NotEmpty(near.hits);
		Assert.All(near.hits, d => Assert.Equal(44, d));
		Assert.Empty(far.hits);
		Clean();
	}

	[Fact]
	public void LevelScrollsLaysTerrainAndCrashesPlanes () {
		// Control moves forward 4.5 units per second, and a drag to the right shifts it along x.
		Play(1);
		Transform control = GameObject.Find("Control").transform;
		float z = control.position.z;
		Host.Run(1f);
		Assert.Equal(z + 4.5f, control.position.z, 1);
		Cmd("hold bg 240 300");
		Cmd("hold bg 400 300");
		float x = control.position.x;
		Host.Run(0.5f);
		Assert.True(control.position.x > x + 0.5f);
		// A Move with speed 2 covers 2 × 1.5 × 2.5 = 7.5 in z over the 2.5 s run.
		Move mover = Make<Move>("mover", Vector3.zero);
		mover.moveSpeed = 2f;
		// With a TriggerEnter box at Control and two 4-long pieces in cycle1, after 2.5 s two
		// pieces are laid after the first at local z 4 and 8, and Control's move speed is 0.
		GameObject box = new GameObject("enter");
		box.tag = "TriggerEnter";
		box.transform.parent = control;
		box.transform.localPosition = Vector3.zero;
		box.AddComponent<BoxCollider>().isTrigger = true;
		GeomorphicCycle ground = Make<GeomorphicCycle>("ground", new Vector3(0f, 0f, control.position.z + 1f));
		ground.cycle1 = new[] { Piece(4f), Piece(4f) };
		ground.cycle2 = new Cycle[0];
		Transform first = (Transform)Object.Instantiate(Piece(0f).obj);
		first.parent = ground.transform;
		first.localPosition = Vector3.zero;
		Host.Run(2.5f);
		Assert.Equal(new[] { 4f, 8f }, ground.transform.Cast<Transform>().Skip(1).Select(t => t.localPosition.z));
		Assert.Equal(0f, UIManager.UIManagerScript.controlScript.moveSpeed);
		Assert.Equal(2f * 1.5f * 2.5f, mover.transform.position.z, 1);
		// A TerrainCollision trigger at x 50 destroys the roots of parts that cross it, one tagged
		// NpcPlaneTag and one named Boss, within 0.1 s.
		TerrainCollision hill = Make<TerrainCollision>("hill", new Vector3(50f, 0f, 0f));
		hill.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		GameObject plane = new GameObject("npcPlane"), boss = new GameObject("bossRoot");
		Crash(plane, "part", "NpcPlaneTag");
		Crash(boss, "Boss", "Untagged");
		Host.Run(0.1f);
		Assert.True(plane == null && boss == null);
		Clean();
	}

	/// <summary>
	/// A terrain piece of the given length, with a Collision component and a 10-wide box.
	/// </summary>
	static Cycle Piece (float length) {
		GameObject piece = Host.Prefab("piece");
		piece.AddComponent<Collision>();
		piece.AddComponent<BoxCollider>().size = new Vector3(10f, 1f, 1f);
		return new Cycle { length = length, obj = piece.transform };
	}

	/// <summary>
	/// Adds a boxed child with the given name and tag at x 50, inside the hill, so the test can see
	/// whether its root is destroyed.
	/// </summary>
	static void Crash (GameObject root, string name, string tag) {
		GameObject part = new GameObject(name);
		part.tag = tag;
		part.transform.parent = root.transform;
		part.transform.position = new Vector3(50f, 0f, 0f);
		part.AddComponent<BoxCollider>();
	}

	static AudioClip Clip (string name) {
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	[Fact]
	public void EffectsDoWhatTheirCommentsSay () {
		// Builds one of each effect next to Control, then checks them at 0.1, 0.2, 0.8, 1.6 and
		// 2.1 s of running time.
		Play(1);
		Vector3 c = GameObject.Find("Control").transform.position;
		GameObject spark = Host.Prefab("spark");
		spark.AddComponent<ParticleEmitter>().maxEnergy = 1f;
		ExploControl explo = Make<ExploControl>("explo", c);
		explo.exploClip = Clip("boom");
		explo.ambientEmitters = new[] { new ExplosionPart { gameObject = spark, delay = 0.5f } };
		Make<PlayMusic>("music", c).Audio = Clip("hit");
		GameObject skill = new GameObject("skill");
		skill.AddComponent<AudioSource>();
		skill.AddComponent<Skill02>();
		SequenceMap seq = Make<SequenceMap>("seq", c);
		seq.h = 4;
		seq.l = 2;
		seq.material = new Material();
		StopLightning light = Make<StopLightning>("light", c);
		light.stopTime = 3f;
		light.thisRender = light.gameObject.AddComponent<MeshRenderer>();
		UITexture pack = Make<UITexture>("pack", c);
		pack.gameObject.AddComponent<Packages>();
		Rotate spin = Make<Rotate>("spin", c);
		LookAtCamera look = Make<LookAtCamera>("look", c + new Vector3(10f, 0f, 10f));
		UIAtlas atlas = Make<UIAtlas>("atlas", c);
		atlas.spriteList.Add(new UIAtlas.Sprite { name = "ship", inner = new Rect(0f, 0f, 0.5f, 0.25f) });
		MeshFilter quad = Make<MeshFilter>("quad", c);
		quad.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material { mainTexture = new Texture2D(128, 128) };
		MySprite sprite = quad.gameObject.AddComponent<MySprite>();
		sprite.atlas = atlas;
		sprite.spriteName = "ship";

		Host.Run(0.1f);
		Assert.Contains("boom", Host.Sounds);
		Assert.Contains("hit", Host.Sounds);
		// SequenceMap with h 4 and l 2 gives a cell scale of 0.25 by 0.5, with offset 0.25, 0.5 at
		// 0.1 s.
		Assert.Equal(new Vector2(0.25f, 0.5f), seq.material.mainTextureOffset);
		Assert.Equal(new Vector2(0.25f, 0.5f), seq.material.mainTextureScale);
		Assert.Equal(0f, pack.uvRect.x);
		Assert.Equal(240f, spin.transform.eulerAngles.z, 0);
		Vector3 toCamera = (UIManager.UIManagerScript.gameCameraTrans.position - look.transform.position).normalized;
		Assert.True(Vector3.Distance(toCamera, look.transform.forward) < 0.01f);
		// MySprite builds a four-vertex quad, scales x to 1.8 and then removes itself.
		Assert.Equal(4, quad.mesh.vertices.Length);
		Assert.Equal(1.8f, quad.transform.localScale.x, 3);
		Assert.Null(quad.GetComponent<MySprite>());
		Host.Run(0.1f);
		Assert.Equal(0.25f, pack.uvRect.x);
		// By 0.8 s the spark delayed 0.5 has spawned and the lightning renderer is off; by 1.6 s
		// pcSkill is true and the explosion object is gone.
		Host.Run(0.6f);
		Assert.NotNull(GameObject.Find("spark(Clone)"));
		Assert.False(light.thisRender.enabled);
		Assert.False(PCManager.pcSkill);
		Host.Run(0.8f);
		Assert.True(PCManager.pcSkill);
		Assert.True(explo == null);
		Host.Sounds.Clear();
		// A second PlayMusic with the same clip plays no sound; by 2.1 s pcSkill is false again
		// and the lightning is back on.
		Make<PlayMusic>("music", c).Audio = Clip("hit");
		Host.Run(0.5f);
		Assert.DoesNotContain("hit", Host.Sounds);
		Assert.False(PCManager.pcSkill);
		Assert.True(light.thisRender.enabled);
		// a skill put away before its time never raises the flag
		skill = new GameObject("skill");
		skill.AddComponent<AudioSource>();
		skill.AddComponent<Skill02>();
		Host.Run(0.5f);
		skill.SetActive(false);
		Host.Run(1f);
		Assert.False(PCManager.pcSkill);

		// On level index 1, ten RandomProps spawners each place one prop and destroy themselves;
		// only Prop0 and Prop1 appear.
		UIManager.curLevelID = 1;
		GameObject[] props = Enumerable.Range(0, 4).Select(i => Host.Prefab("Prop" + i)).ToArray();
		GameObject holder = new GameObject("PropBuffer");
		holder.SetActive(false);
		holder.AddComponent<ObjectBuffer>().buffer = props.Select(p => new Buffer { prefab = p, bufferSize = 10 }).ToArray();
		holder.SetActive(true);
		for(int i = 0; i < 10; i++)
			Make<RandomProps>("spawner", c).propObj = props;
		Host.Run(0.1f);
		Assert.Null(GameObject.Find("spawner"));
		Assert.Equal(10, Active("Prop0").Length + Active("Prop1").Length);
		Assert.Empty(Active("Prop2").Concat(Active("Prop3")));
		Clean();
	}
}
