/*
 * Tests for in-game rules, each walking one level through the game's own code: the guide's five
 * steps, bomb and wingman waits with their diamond and billing fallbacks, a resurgence purchase,
 * lives and blood, and which gun groups fire. Each test starts with Play from the PlayTest base.
 * It drives the game with Cmd lines and Host.Run time steps, and sets UIManager and PCManager
 * statics directly where a precondition is needed. It ends with Clean, so any error logged along
 * the way fails the test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the in-game jobs rest on, related cases together.
/// </summary>
public class GameRuleTests : PlayTest {
	/// <summary>
	/// Lets 1.5 s pass so the guide can type its text, then reads the label; if the guide screen is
	/// gone by then, the GetComponent call on null throws.
	/// </summary>
	static string GuideText () {
		Host.Run(1.5f);
		return Screen("Guide").GetComponent<Guide>().guideLabel.text;
	}

	[Fact]
	public void Guide_StepsRunInOrderAndTheBombEndsIt () {
		// Level 0 is played without setting isGuideFinished, so the guide runs; the five texts are
		// collected as they appear and checked together near the end.
		Play();
		string[] texts = new string[5];
		texts[0] = GuideText();
		Cmd("press Next");
		texts[1] = GuideText();
		Assert.True(Screen("Guide").GetComponent<Guide>().fingerMove.activeSelf);
		Cmd("press Next");
		// After the second Next and 3.6 s the guide screen has closed and the guide type is the
		// finger-up animation, which a hold and release on the background then answers.
		Host.Run(3.6f);
		Assert.Null(Screen("Guide"));
		Assert.Equal(GuideType.fingerUpAnimation, UIManager.UIManagerScript.currentGuiType);
		Cmd("hold bg 240 300");
		Cmd("release");
		texts[2] = GuideText();
		Assert.True(Screen("Guide").GetComponent<Guide>().fingerUp.activeSelf);
		Cmd("press Next");
		Host.Run(4.5f);
		texts[3] = GuideText();
		Cmd("press Next");
		Assert.Null(Screen("Guide"));
		// On closing, the guide has set the stock to 2 bombs (index 0) and 2 wingmen (index 3).
		Assert.Equal(2, UIManager.skillNum[0]);
		Assert.Equal(2, UIManager.skillNum[3]);
		// Moving Control forward to z 270 brings up the fifth text, and with it the bomb count
		// rises from 2 to 3.
		Transform control = GameObject.Find("Control").transform;
		control.position = new Vector3(control.position.x, control.position.y, 270f);
		texts[4] = GuideText();
		Assert.Equal(3, UIManager.skillNum[0]);
		Cmd("press Next");
		Assert.NotNull(Screen("Guide"));
		// Pressing the bomb ends the guide: it marks it finished, closes the screen and spends one
		// of the three bombs, leaving 2.
		Cmd("press _bomb");
		string[] starts = { "您好！", "首先用手指", "飞机吃到", "长官，您可以继续", "长官，敌机增多" };
		for(int i = 0; i < 5; i++)
			Assert.StartsWith(starts[i], texts[i]);
		Assert.Equal(1, UIManager.isGuideFinished);
		Assert.Null(Screen("Guide"));
		Assert.Equal(2, UIManager.skillNum[0]);
		Assert.NotNull(GameObject.Find("Bomb(Clone)"));
		Clean();
	}

	[Fact]
	public void Cooldowns_BombSixWingmanTwelveThenDiamondsThenBilling () {
		// With the guide marked done, level 1 plays without it; 6 s in, each stock is set to one
		// and the balance to 8 diamonds so the paid path can be traced.
		UIManager.isGuideFinished = 1;
		Play(1);
		Host.Run(6f);
		UIManager.skillNum[0] = 1;
		UIManager.skillNum[3] = 1;
		UIManager.diamond = 8;
		Cmd("press _bomb");
		Cmd("press _wingman");
		Assert.Equal(0, UIManager.skillNum[0] + UIManager.skillNum[3]);
		// Trace: 2.5 s after the free bomb a press is refused and costs nothing; at 4 s it goes
		// through and takes 4 diamonds, 8 to 4, shown on the HUD.
		Host.Run(2.5f);
		Cmd("press _bomb");
		Assert.Equal(8, UIManager.diamond);
		Host.Run(1.5f);
		Cmd("press _bomb");
		Assert.Equal(4, UIManager.diamond);
		Assert.Equal("4", Hud("diamond"));
		// The wingman is still refused 4 s after its first use; 4 s later it takes the last 4
		// diamonds and a second right wingman is attached.
		Cmd("press _wingman");
		Assert.Equal(4, UIManager.diamond);
		Host.Run(4f);
		Cmd("press _wingman");
		Assert.Equal(0, UIManager.diamond);
		Assert.Equal(2, Pcm.pcObj.Cast<Transform>().Count(t => t.name == "WingmanR(Clone)"));
		// With no stock and no diamonds, a bomb press opens billing with state 2 over the pause
		// screen.
		Cmd("press _bomb");
		Assert.Equal(2, UIManager.BillingState);
		Assert.NotNull(Screen("Pause"));
		Assert.NotNull(Screen("Billing_new2"));
		Clean();
	}

	[Fact]
	public void Purchases_ResurgenceAnsweredUnpaidLetsTheCountdownGoOn () {
		// 100 damage at full blood ends the only life and opens game over; the bomb count is kept
		// to check the reward.
		Play(1);
		Pcm.PCApplyDamage(100);
		Host.Run(0.5f);
		int bombs = UIManager.skillNum[0];
		// The first press asks purchase 10 and, answered unpaid, changes nothing: the timer still
		// reads 9999, life stays 0, no bomb is added and time stays stopped.
		Cmd("press Resurgence");
		Host.Run(2.5f);
		Assert.Equal(new[] { 10 }, MMSDK.Asked);
		Assert.Equal("9999", Label("GameFail(Clone)/timer"));
		Assert.Equal(0, PCManager.life);
		Assert.Equal(bombs, UIManager.skillNum[0]);
		Assert.Equal(0f, Time.timeScale);
		// With the answer set to Positive, a second press revives: the screen closes, life 1 at
		// 100 blood, one extra bomb, GameRun again.
		MMSDK.Answer = "Positive";
		Cmd("press Resurgence");
		Host.Run(0.5f);
		Assert.Null(Screen("GameFail"));
		Assert.Equal(1, PCManager.life);
		Assert.Equal(bombs + 1, UIManager.skillNum[0]);
		Assert.Equal(UIManager.UISTATE.GameRun, UIManager.UIManagerScript.uiState);
		Assert.Equal(100, PCManager.blood);
		Clean();
	}

	[Fact]
	public void Lives_DamageLowersBloodAndTheLastLifeOpensGameOver () {
		Play(1);
		// Two lives: 60 damage leaves 40 blood; 50 more goes past zero, which costs a life and
		// refills blood to 100 rather than leaving it negative.
		PCManager.life = 2;
		Pcm.PCApplyDamage(60);
		Host.Run(0.1f);
		Assert.Equal(40, PCManager.blood);
		Pcm.PCApplyDamage(50);
		Host.Run(0.1f);
		Assert.Equal(1, PCManager.life);
		Assert.Equal(100, PCManager.blood);
		Assert.Equal("1", Hud("life"));
		Assert.Null(Screen("GameFail"));
		// While invincible, 100 damage changes nothing; back in the shoot state it takes the last
		// life and opens game over.
		Pcm.pcState = PCManager.PCSTATE.invincible;
		Pcm.PCApplyDamage(100);
		Assert.Equal(100, PCManager.blood);
		Pcm.pcState = PCManager.PCSTATE.shoot;
		Pcm.PCApplyDamage(100);
		Host.Run(0.1f);
		Assert.Equal(0, PCManager.life);
		Assert.NotNull(Screen("GameFail"));
		Assert.Equal(UIManager.UISTATE.GameFail, UIManager.UIManagerScript.uiState);
		Clean();
	}

	[Fact]
	public void Fire_LevelAndTypeChooseWhichWeaponsFire () {
		Play(1);
		// Inactive gun groups are included, so each FlowerAttribute is found; firing lists only
		// the enabled ones as parent/name.
		FlowerAttribute[] guns = Pcm.pcObj.GetComponentsInChildren<FlowerAttribute>(true);
		System.Func<string> firing = () => string.Join(",", guns.Where(g => g.enabled).Select(g => g.transform.parent.name + "/" + g.name));
		Assert.Equal("M/level1", firing());
		// One TypeUp and three FireUp from M/level1 give L/level3, so the fire level stops at 3;
		// two more TypeUp give A at the same level.
		Pcm.TypeUp();
		for(int i = 0; i < 3; i++)
			Pcm.FireUp();
		Assert.Equal("L/level3", firing());
		Pcm.TypeUp();
		Pcm.TypeUp();
		Assert.Equal("A/level3", firing());
		Host.Run(0.15f);
		// At A level 3, 0.15 s of firing leaves four PCBullet02 missiles active.
		Assert.Equal(4, Active("PCBullet02").Length);
		// Four FireDown from level 3 stop at level 0, and ChangeType brings the type back to M.
		for(int i = 0; i < 4; i++)
			Pcm.FireDown();
		Pcm.ChangeType();
		Assert.Equal("M/level0", firing());
		Clean();
	}
}
