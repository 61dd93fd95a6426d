/*
 * Tests of the menu screens, from the title through plane select, upgrades, the shop and billing,
 * to level select and loading. Each test starts on the title from GameTest and presses buttons
 * with Cmd, waiting for screen transitions, or opens a screen directly with UpdateMenu. Purchases
 * seen in MMSDK.Asked get no positive answer, so balances and unlocks must stay as they were.
 * Restart relaunches on the same saved data to show what was saved.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>
	/// Label paths under the plane select screen and its upgrade panel.
	/// </summary>
	const string Plane = "SelectPlane_new(Clone)/";
	const string Att = Plane + "AddAttPanel/";

	/// <summary>
	/// Throws if the screen or the child path is missing, so a call also checks that both exist.
	/// </summary>
	static GameObject Part (string screen, string path) {
		return Screen(screen).transform.Find(path).gameObject;
	}

	static PlaneData Pc (int i) {
		return PCManager.PCManagerScript.pc[i];
	}

	/// <summary>
	/// Opens a screen directly, skipping the buttons that lead to it.
	/// </summary>
	static void Open (UIManager.UISTATE state) {
		UIManager.UIManagerScript.UpdateMenu(state);
	}

	void ToPlaneSelect () {
		Cmd("press Start");
		Cmd("wait 2");
	}

	[Fact]
	public void TitleScreen () {
		// The badge shows only after achievement 2 is saved and the game relaunched: alpha 0
		// before, 1 after.
		Assert.Equal(0f, Part("WaitStart", "badge").GetComponent<UITexture>().alpha);
		UIManager.GameAchievement[2] = 1;
		UIManager.UIManagerScript.SaveData();
		Restart();
		Assert.Equal(1f, Part("WaitStart", "badge").GetComponent<UITexture>().alpha);
		// Escape opens the quit dialog; no closes it, yes asks the host to quit.
		Cmd("key Escape");
		Cmd("press no");
		Assert.Null(Screen("Quit"));
		Cmd("key Escape");
		Cmd("press yes");
		Assert.True(Host.QuitAsked);
		// Setting cannot be pressed from the title until operation has opened its panel; pressing
		// an absent button throws.
		Assert.ThrowsAny<Exception>(() => Cmd("press Setting"));
		Cmd("press operation");
		Cmd("wait 1");
		Cmd("press Setting");
		Assert.NotNull(Screen("Setting"));
		Cmd("press Achievement");
		Assert.Equal(new[] { false, false, true }, Screen("Achievement").GetComponent<Popup>().achievement.Take(3).Select(s => s.enabled));
		Cmd("press Return");
		Assert.Null(Screen("Achievement"));
		Assert.Null(Screen("MainMenu"));
		// duihuan adds showDuiHuan to MM.Asked; after operation is pressed again, duihuan can no
		// longer be pressed.
		Cmd("press duihuan");
		Assert.Contains("showDuiHuan", MM.Asked);
		Cmd("press operation");
		Cmd("wait 1");
		Assert.ThrowsAny<Exception>(() => Cmd("press duihuan"));
		Cmd("press beauty");
		Assert.NotNull(Screen("UnlockLevels"));
		// Start leaves the title for plane select after 2 s; by then MM.Asked holds showDuiHuan,
		// setSimType and setSendCode in that order.
		Cmd("press Start");
		Assert.NotNull(Screen("WaitStart"));
		Cmd("wait 2");
		Assert.Null(Screen("WaitStart"));
		Assert.NotNull(Screen("SelectPlane_new"));
		Assert.Equal(new[] { "showDuiHuan", "setSimType", "setSendCode" }, MM.Asked);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MainMenu () {
		// Only challenge (UnlockLevels) appears at once; the others appear after 1 s. Setting and
		// UnlockLevels keep the main menu open, the rest replace it, and Return from Achievement
		// or About brings it back.
		string[] opens = { "SelectPlane_new", "Setting", "Achievement", "About", "Help", "UnlockLevels" };
		string[] buttons = { "1", "2", "3", "4", "5", "challenge" };
		for(int i = 0; i < opens.Length; i++){
			Restart();
			Open(UIManager.UISTATE.MainMenu);
			Cmd("wait 1");
			Cmd("press " + buttons[i]);
			Assert.Equal(i == 5, Screen(opens[i]) != null);
			Cmd("wait 1");
			Assert.NotNull(Screen(opens[i]));
			Assert.Equal(i == 1 || i == 5, Screen("MainMenu") != null);
			if(i == 2 || i == 3){
				Cmd("press Return");
				Assert.Null(Screen(opens[i]));
				Assert.NotNull(Screen("MainMenu"));
			}
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void Settings () {
		// Off and On stop and start the menu music; Exit leaves Setting after 1 s, back in
		// MainMenu.
		AudioSource music = UIManager.UIManagerScript.audio;
		Open(UIManager.UISTATE.MainMenu);
		Cmd("wait 1");
		Cmd("press 2");
		Cmd("wait 1");
		Cmd("press Off");
		Assert.False(music.isPlaying);
		Cmd("press On");
		Assert.True(music.isPlaying);
		Cmd("press Exit");
		Cmd("wait 1");
		Assert.Null(Screen("Setting"));
		Assert.Equal(UIManager.UISTATE.MainMenu, UIManager.UIManagerScript.uiState);
		Cmd("press 4");
		Cmd("wait 1");
		Assert.NotNull(Screen("About"));
		Cmd("press operation");
		Cmd("wait 1");
		// Each Setting tab shows its own part and hides the others; Music toggles playback and
		// OpenMusic stops it.
		Cmd("press Setting");
		Cmd("press HelpTab");
		Assert.True(Part("Setting", "helpText").activeSelf);
		Assert.False(Part("Setting", "MusicObj").activeSelf);
		Cmd("press AboutTab");
		Assert.True(Part("Setting", "aboutText").activeSelf);
		Assert.False(Part("Setting", "helpText").activeSelf);
		Cmd("press MusicTab");
		Assert.True(Part("Setting", "MusicObj").activeSelf);
		Cmd("press Music");
		Assert.False(music.isPlaying);
		Cmd("press Music");
		Assert.True(music.isPlaying);
		Cmd("press OpenMusic");
		Assert.False(music.isPlaying);
		// Escape closes Setting and returns to the title without the quit dialog.
		Cmd("key Escape");
		Assert.Null(Screen("Setting"));
		Assert.Null(Screen("Quit"));
		Assert.NotNull(Screen("WaitStart"));
		Assert.Empty(Host.Errors);
		// The music choice is saved: after Restart, playMusic reads false although it was set
		// true, and no menu music plays.
		UIManager.playMusic = true;
		Restart();
		Assert.False(UIManager.playMusic);
		Assert.DoesNotContain("menuMusic", Host.Sounds);
	}

	[Fact]
	public void Help () {
		// Return removes the main menu at once and Help after 1 s, then the main menu is back.
		Open(UIManager.UISTATE.Help);
		Cmd("wait 1");
		Cmd("press Return");
		Assert.Null(Screen("MainMenu"));
		Cmd("wait 1");
		Assert.Null(Screen("Help"));
		Assert.NotNull(Screen("MainMenu"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PlaneSelect () {
		// Return from plane select goes back to the title.
		ToPlaneSelect();
		Cmd("press Return");
		Cmd("wait 1");
		Assert.Null(Screen("SelectPlane_new"));
		Assert.NotNull(Screen("WaitStart"));
		// With plane index 1 unlocked, ring 3 shows a locked plane's text and its price in coins
		// and diamonds, with Go hidden. The left arrow shows another locked plane priced higher,
		// and two right arrows reach an unlocked plane with Go shown.
		UIManager.planeUnlock[1] = 1;
		ToPlaneSelect();
		Cmd("press blueRing3");
		Cmd("wait 0.5");
		Assert.Equal("[00ffde]二次世界大战服役于美国海军的舰载机", Label(Plane + "planeText"));
		Assert.Equal("c150000ord100", Label(Plane + "lock/price"));
		Assert.False(Part("SelectPlane_new", "Go").activeSelf);
		Cmd("press HintArrowsL");
		Cmd("wait 0.5");
		Assert.Equal("c250000ord200", Label(Plane + "lock/price"));
		Cmd("press HintArrowsR");
		Cmd("wait 0.5");
		Cmd("press HintArrowsR");
		Cmd("wait 0.5");
		Assert.False(Part("SelectPlane_new", "lock").activeSelf);
		Assert.True(Part("SelectPlane_new", "Go").activeSelf);
		// After key A and an 8 s wait, golds reads 10000, shown as c10000, and the diamond label
		// shows the 30 set meanwhile.
		Cmd("key A");
		UIManager.diamond = 30;
		Cmd("wait 8");
		Assert.Equal(10000, UIManager.golds);
		Assert.Equal("c10000", Label(Plane + "coins"));
		Assert.Equal("d30", Label(Plane + "diamonds"));
		// Confirm keeps the plane shown as currentPC 1.
		Cmd("press Confirm");
		Cmd("wait 2");
		Assert.Null(Screen("SelectPlane_new"));
		Assert.NotNull(Screen("SelectLevels_new"));
		Assert.Equal(1, PCManager.PCManagerScript.currentPC);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PlaneUnlock () {
		// Deblocking plane index 1 with 45000 gold spends it all and no diamonds; plane index 2
		// then costs all 100 diamonds.
		UIManager.ActiveLevel2 = 1;
		ToPlaneSelect();
		UIManager.golds = 45000;
		UIManager.diamond = 100;
		Cmd("press blueRing2");
		Cmd("wait 0.5");
		Cmd("press Deblocking");
		Assert.Equal(1, UIManager.planeUnlock[1]);
		Assert.Equal(0, UIManager.golds);
		Assert.Equal(100, UIManager.diamond);
		Assert.True(Part("SelectPlane_new", "Go").activeSelf);
		Cmd("press blueRing3");
		Cmd("wait 0.5");
		Cmd("press Deblocking");
		Assert.Equal(1, UIManager.planeUnlock[2]);
		Assert.Equal(0, UIManager.diamond);
		// a locked plane the player cannot pay for asks for the billing dialog as soon as it is chosen
		Cmd("press blueRing4");
		Assert.NotNull(Screen("Billing_new2"));
		Assert.Equal(0, UIManager.BillingState);
		Assert.Equal(0, UIManager.planeUnlock[3]);
		// Restart shows the unlocks and the zero balances were saved.
		Restart();
		Assert.Equal(new[] { 1, 1, 1, 0 }, UIManager.planeUnlock);
		Assert.Equal(0, UIManager.golds + UIManager.diamond);
	}

	[Fact]
	public void AttributeUpgrades () {
		UIManager.ActiveLevel2 = 1;
		ToPlaneSelect();
		Cmd("press Buy");
		Cmd("wait 0.5");
		// Gold steps cost 1000, 2000 and 3000, taking fireAtt from 5 to 8 and spending exactly
		// 6000.
		UIManager.golds = 1000 + 2000 + 3000;
		for(int i = 0; i < 3; i++)
			Cmd("press UpGrade01");
		Assert.Equal(8, Pc(0).fireAtt);
		Assert.Equal(0, UIManager.golds);
		// Past 8 the steps take diamonds only, 4 then 8, even with 100000 gold at hand, ending at
		// 10.
		UIManager.golds = 100000;
		UIManager.diamond = 4 + 8;
		Cmd("press UpGrade01");
		Cmd("press UpGrade01");
		Assert.Equal(10, Pc(0).fireAtt);
		Assert.Equal(100000, UIManager.golds);
		Assert.Equal(0, UIManager.diamond);
		UIManager.golds = 0;
		// With 11 diamonds, UpGrade02 takes 1 and raises dodge to 6, then PowerfulUpgrade2 takes
		// 10 and fills dodge to 10, setting achievement 4 but not 7.
		UIManager.diamond = 1 + 10;
		Cmd("press UpGrade02");
		Assert.Equal(6, Pc(0).dodgeAtt);
		Cmd("press PowerfulUpgrade2");
		Assert.Equal(10, Pc(0).dodgeAtt);
		Assert.Equal(1, UIManager.GameAchievement[4]);
		Assert.Equal(0, UIManager.GameAchievement[7]);
		// PowerfulUpgrade3 with 9 diamonds opens billing and leaves armor at 5; with 10 it fills
		// armor to 10 and sets achievement 7.
		UIManager.diamond = 9;
		Cmd("press PowerfulUpgrade3");
		Assert.NotNull(Screen("Billing_new2"));
		Assert.Equal(5, Pc(0).armorAtt);
		UIManager.diamond = 10;
		Cmd("press PowerfulUpgrade3");
		Assert.Equal(10, Pc(0).armorAtt);
		Assert.Equal(1, UIManager.GameAchievement[7]);
	}

	[Fact]
	public void Shop () {
		// Buttons 1 to 4 ask purchases 4, 3, 6 and 1, none paid. Return closes the shop after 1 s,
		// back to SelectPlane.
		ToPlaneSelect();
		Open(UIManager.UISTATE.GameShop);
		Cmd("wait 1");
		Assert.Equal("[0dff22]1元 = 20钻石", Label("Shop(Clone)/offer"));
		for(int i = 1; i <= 4; i++)
			Cmd("press " + i);
		Cmd("wait 2");
		Assert.Equal(new[] { 4, 3, 6, 1 }, MMSDK.Asked);
		Assert.Equal(0, UIManager.diamond);
		Cmd("press Return");
		Assert.NotNull(Screen("Shop"));
		Cmd("wait 1");
		Assert.Null(Screen("Shop"));
		Assert.Equal(UIManager.UISTATE.SelectPlane, UIManager.UIManagerScript.uiState);
		// With buyGiftFinished at 1 the offer text changes and button 3 asks purchase 2 instead of
		// 6.
		UIManager.buyGiftFinished = 1;
		Open(UIManager.UISTATE.GameShop);
		Cmd("wait 1");
		Assert.Equal("[0dff22]4元 = 40钻石", Label("Shop(Clone)/offer"));
		Cmd("press 3");
		Assert.Equal(2, MMSDK.Asked.Last());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Billing () {
		ToPlaneSelect();
		// BillingState picks the layout: 2 shows state1 on BG; Buy then asks purchase 9, closes
		// billing and resets the state to 0.
		UIManager.BillingState = 2;
		Open(UIManager.UISTATE.Billing);
		Cmd("wait 0.5");
		Assert.True(Part("Billing_new2", "state1").activeSelf);
		Assert.True(Part("Billing_new2", "BG").activeSelf);
		Assert.False(Part("Billing_new2", "state2").activeSelf);
		Cmd("press Buy");
		Cmd("wait 1");
		Assert.Null(Screen("Billing_new2"));
		Assert.Equal(new[] { 9 }, MMSDK.Asked);
		Assert.Equal(0, UIManager.diamond);
		Assert.Equal(UIManager.UISTATE.SelectPlane, UIManager.UIManagerScript.uiState);
		Assert.Equal(0, UIManager.BillingState);
		GameObject pcPosition = Part("SelectPlane_new", "pcPosition");
		// State 1 shows state2 and hides the plane model, which back1 shows again.
		UIManager.BillingState = 1;
		Open(UIManager.UISTATE.Billing);
		Cmd("wait 0.5");
		Assert.True(Part("Billing_new2", "state2").activeSelf);
		Assert.False(Part("Billing_new2", "state1").activeSelf);
		Assert.False(pcPosition.activeSelf);
		Cmd("press back1");
		Assert.Null(Screen("Billing_new2"));
		Assert.True(pcPosition.activeSelf);
		// State 3 with packageStates 1 shows BG3 instead of BG, and back opens the shop.
		UIManager.BillingState = 3;
		UIManager.packageStates = 1;
		Open(UIManager.UISTATE.Billing);
		Cmd("wait 0.5");
		Assert.True(Part("Billing_new2", "BG3").activeSelf);
		Assert.False(Part("Billing_new2", "BG").activeSelf);
		Cmd("press back");
		Assert.Null(Screen("Billing_new2"));
		Assert.NotNull(Screen("Shop"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelSelectAndLoading () {
		ToPlaneSelect();
		Cmd("press Confirm");
		Cmd("wait 2");
		// Level button 2 opens nothing. Tapping 1 shows Loading with a green-prefixed hint, then
		// GameRun with curLevelID 0 after 1 s.
		Cmd("press 2");
		Assert.Null(Screen("Loading"));
		Host.Tap(GameObject.Find("SelectLevels_new(Clone)/1"));
		Host.Frame(0.05f);
		Assert.StartsWith("[0cff00]", Label("Loading(Clone)/hint"));
		Assert.NotEqual("[0cff00]", Label("Loading(Clone)/hint"));
		Cmd("wait 1");
		Assert.Null(Screen("Loading"));
		Assert.Null(Screen("SelectLevels_new"));
		Assert.NotNull(Screen("GameRun"));
		Assert.NotNull(GameObject.Find("Control"));
		Assert.Equal(0, UIManager.curLevelID);
		Assert.Empty(Host.Errors);
		// past the ninth level, as the won screen leaves it: level 10 open, level select shown
		Restart();
		UIManager.levelUnlock[9] = 1;
		ToPlaneSelect();
		Cmd("press Confirm");
		Cmd("wait 2");
		// With levelUnlock[9] set, button 10 leads to MainMenu after 1 s, not to a level.
		Cmd("press 10");
		Cmd("wait 1");
		Assert.Null(Screen("GameRun"));
		Assert.NotNull(Screen("MainMenu"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Rule_SpendOnlyWhatTheBalanceCovers () {
		UIManager.ActiveLevel2 = 1;
		ToPlaneSelect();
		Cmd("press Buy");
		Cmd("wait 0.5");
		// Gold alone pays the 1000 step and 2 diamonds alone pay the next; 2999 gold with 2
		// diamonds for the 3000 step pays nothing and fireAtt stays 7.
		UIManager.golds = 1000;
		Cmd("press UpGrade01");
		Assert.Equal(6, Pc(0).fireAtt);
		Assert.Equal(0, UIManager.golds);
		UIManager.diamond = 2;
		Cmd("press UpGrade01");
		Assert.Equal(7, Pc(0).fireAtt);
		Assert.Equal(0, UIManager.diamond);
		UIManager.golds = 2999;
		UIManager.diamond = 2;
		Cmd("press UpGrade01");
		Assert.Equal(7, Pc(0).fireAtt);
		Assert.Equal(2999, UIManager.golds);
		Assert.Equal(2, UIManager.diamond);
		Cmd("press Return1");
		Cmd("wait 0.5");
		// One gold short of 45000 and with 39 diamonds, choosing plane index 1 leaves it locked
		// and both balances untouched.
		UIManager.golds = 44999;
		UIManager.diamond = 39;
		Cmd("press blueRing2");
		Assert.Equal(0, UIManager.planeUnlock[1]);
		Assert.Equal(44999, UIManager.golds);
		Assert.Equal(39, UIManager.diamond);
	}

	[Fact]
	public void Rule_UpgradeLabelsShowWhatIsCharged () {
		UIManager.ActiveLevel2 = 1;
		// Per plane, the last two fire steps and full armor cost the diamonds in level4, level5
		// and full.
		int[] level4 = { 4, 10, 20, 30 }, level5 = { 8, 30, 40, 70 }, full = { 10, 40, 60, 100 };
		for(int p = 1; p < 4; p++)
			UIManager.planeUnlock[p] = 1;
		ToPlaneSelect();
		for(int p = 0; p < 4; p++){
			Cmd("press blueRing" + (p + 1));
			Cmd("wait 0.5");
			Cmd("press Buy");
			Cmd("wait 0.5");
			// Steps 6 to 8 show one price in both currencies and are paid by exactly d × 1000 gold
			// or exactly d diamonds.
			for(int gap = 5; gap >= 3; gap--){
				string label = Label(Att + "UpGrade01/price");
				// d is read after ord; the next check requires the gold part to be exactly 1000
				// times it.
				int d = int.Parse(label.Substring(label.IndexOf("ord") + 3));
				Assert.Equal("c" + d * 1000 + "ord" + d, label);
				Assert.Equal(label, Label(Att + "UpGrade02/price"));
				UIManager.golds = d * 1000;
				Cmd("press UpGrade01");
				UIManager.diamond = d;
				Cmd("press UpGrade02");
				Assert.Equal(11 - gap, Pc(p).fireAtt);
				Assert.Equal(11 - gap, Pc(p).dodgeAtt);
				Assert.Equal(0, UIManager.golds + UIManager.diamond);
			}
			UIManager.golds = 1000000;
			foreach(int price in new[] { level4[p], level5[p] }){
				Assert.Equal("d" + price, Label(Att + "UpGrade01/price"));
				UIManager.diamond = price;
				Cmd("press UpGrade01");
				Assert.Equal(0, UIManager.diamond);
			}
			Assert.Equal(10, Pc(p).fireAtt);
			Assert.Equal(1000000, UIManager.golds);
			Assert.Equal("d" + full[p], Label(Att + "PowerfulUpgrade/PowerfulUpgrade3/price"));
			UIManager.diamond = full[p];
			Cmd("press PowerfulUpgrade3");
			Assert.Equal(10, Pc(p).armorAtt);
			Assert.Equal(0, UIManager.diamond);
			Cmd("press Return1");
			Cmd("wait 0.5");
		}
		Assert.Null(Screen("Billing_new2"));
	}

	[Fact]
	public void Rule_PurchasesAnsweredUnpaid () {
		// The two purchases asked, 9 then 7, get no positive answer: plane 1 stays locked, with no
		// diamonds and no levels opened, before and after Restart.
		UIManager.ActiveLevel2 = 1;
		ToPlaneSelect();
		Cmd("press blueRing2");
		Cmd("press Buy");
		Cmd("wait 0.5");
		Cmd("press package");
		Cmd("press Buy");
		Cmd("wait 2");
		Assert.Equal(new[] { 9, 7 }, MMSDK.Asked);
		Assert.Equal(0, UIManager.planeUnlock[1]);
		Assert.Equal(0, UIManager.diamond);
		Assert.Equal(0, UIManager.openAllLevels);
		Restart();
		Assert.Equal(0, UIManager.planeUnlock[1]);
		Assert.Equal(0, UIManager.diamond);
	}

	[Fact]
	public void Rule_ChoicesAndPurchasesAreSaved () {
		// With 46000 gold and 4 diamonds, UpGrade01 takes 1000 (fire 6) and UpGrade02 at dodge 8
		// takes the 4 diamonds (dodge 9). Choosing ring 2 unlocks plane 1 with the remaining
		// 45000, and Restart shows all of it saved.
		UIManager.ActiveLevel2 = 1;
		ToPlaneSelect();
		UIManager.golds = 45000 + 1000;
		UIManager.diamond = 4;
		Cmd("press Buy");
		Cmd("wait 0.5");
		Cmd("press UpGrade01");
		Pc(0).dodgeAtt = 8;
		Cmd("press UpGrade02");
		Cmd("press Return1");
		Cmd("wait 0.5");
		Cmd("press blueRing2");
		Restart();
		Assert.Equal(1, UIManager.planeUnlock[1]);
		Assert.Equal(6, Pc(0).fireAtt);
		Assert.Equal(9, Pc(0).dodgeAtt);
		Assert.Equal(0, UIManager.golds + UIManager.diamond);
	}

	[Fact]
	public void Rule_FunctionEnablePopupWithoutTheCheck () {
		// Without ActiveLevel2, UpGrade01 is absent and Buy, Pay, package and Deblocking each open
		// a FunctionEnable popup. Four closes remove all four, focus returns to selectPlane,
		// nothing unlocks and no gold is spent.
		UIManager.golds = 1000000;
		ToPlaneSelect();
		Assert.ThrowsAny<Exception>(() => Cmd("press UpGrade01"));
		Cmd("press Buy");
		Cmd("press Pay");
		Cmd("press package");
		Cmd("press blueRing2");
		Cmd("press Deblocking");
		Cmd("wait 1");
		Transform ui = UIManager.UIManagerScript.uiParent;
		Assert.Equal(4, ui.Cast<Transform>().Count(t => t.name == "FunctionEnable(Clone)"));
		for(int i = 0; i < 4; i++)
			Cmd("press close");
		Assert.Null(Screen("FunctionEnable"));
		Assert.Null(Screen("Shop"));
		Assert.Null(Screen("Billing_new2"));
		Assert.Equal("selectPlane", UIManager.UIFocus);
		Assert.Equal(0, UIManager.planeUnlock[1]);
		Assert.Equal(1000000, UIManager.golds);
	}

	[Fact]
	public void Rule_BillingStateByDiamondShortfall () {
		// With 60 diamonds, choosing ring 3 sets BillingState 2 and Buy leaves no billing screen;
		// with 59 the choice opens billing with state 0.
		UIManager.ActiveLevel2 = 1;
		UIManager.diamond = 60;
		ToPlaneSelect();
		Cmd("press blueRing3");
		Cmd("wait 0.5");
		Assert.Equal(2, UIManager.BillingState);
		Cmd("press Buy");
		Assert.Null(Screen("Billing_new2"));
		UIManager.diamond = 59;
		Cmd("press blueRing1");
		Cmd("wait 0.5");
		Cmd("press blueRing3");
		Assert.NotNull(Screen("Billing_new2"));
		Assert.Equal(0, UIManager.BillingState);
	}
}
