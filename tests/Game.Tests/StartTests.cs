/*
 * Checks that startup shows the WaitStart screen with menu music, and that values saved by
 * SaveData survive Restart.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest {
	[Fact]
	public void StartOpensTitleAndBringsBackSavedData () {
		Assert.NotNull(Screen("WaitStart"));
		Assert.Contains("menuMusic", Host.Sounds);
		UIManager.golds = 1234;
		UIManager.diamond = 56;
		UIManager.playMusic = false;
		UIManager.planeUnlock[2] = 1;
		UIManager.levelUnlock[3] = 1;
		UIManager.UIManagerScript.SaveData();
		// Zeroing golds means the 1234 checked after Restart must come from reloaded save data.
		UIManager.golds = 0;
		Restart();
		Assert.Equal(1234, UIManager.golds);
		Assert.Equal(56, UIManager.diamond);
		Assert.False(UIManager.playMusic);
		Assert.Equal(1, UIManager.planeUnlock[2]);
		Assert.Equal(1, UIManager.levelUnlock[3]);
		Assert.NotNull(Screen("WaitStart"));
	}
}
