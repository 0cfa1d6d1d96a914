/*
 * Drives the player through menu scenes with the same typed commands as the console host and
 * checks two things: the text report each command returns and the PlayerPrefs values the scripts
 * leave behind. Each test calls Player.Open first, which rebuilds the scene. The engine's static
 * prefs and flags are reset in the constructor. Tap coordinates are layout pixels at 480x800
 * unless a test opens at another size.
 */
using UnityEngine;
using Xunit;

// The scripts share the engine's static state, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Button centres in the 480x800 layout: title Single 240,342, Multi 240,422, Quit 240,502, language 240,682;
// setup screens Back 140,644, Start 340,644.
public class MenuTests
{
	public MenuTests() {
		PlayerPrefs.DeleteAll();
		Application.isEditor = false;
		// A quit left over from an earlier test would stop every wait loop at once, because Run
		// checks this flag on each frame.
		Application.isQuitting = false;
	}

	[Fact]
	public void LanguageButtonTurnsTheMenusToSimplifiedChinese() {
		Player.Open("level03", 480, 800);
		string title = Player.Run("click 240 682");
		Assert.Equal(1, PlayerPrefs.GetInt("iTSE"));
		foreach (string button in new[] { "btnSingleC", "btnMultiC", "btnQuitC", "btnSimp" })
			Assert.Contains("button " + button + " ", title);
		Player.Run("click 240 342");
		Assert.Contains("label 请选择 ", Player.Run("wait 2"));
	}

	[Fact]
	public void SinglePlayerSetupStartsTheMatch() {
		Player.Open("level03", 480, 800);
		Player.Run("click 240 342");
		// Two seconds of waiting is 128 frames of 1/64 s, which gives coroutines time to load the
		// next level. The report opens with the new level's name, because Load writes that name
		// first.
		Assert.StartsWith("level04\n", Player.Run("wait 2"));
		Assert.Contains("iRed=1 iYlw=0 iBlu=0 iGrn=0 iSound=1", Player.Run("prefs iRed iYlw iBlu iGrn iSound"));
		Player.Run("click 185 305"); // yellow
		Player.Run("click 305 430"); // 2 enemies
		Player.Run("click 305 530"); // take-off 5,6
		Player.Run("click 340 644");
		Assert.StartsWith("level01\n", Player.Run("wait 2"));
		// The tests expect the chosen colour to be written as 1, its enemies as 2 and the unused
		// colour as 0.
		Assert.Contains("iRed=2 iYlw=1 iBlu=2 iGrn=0 i246=1 iPly=1 diceR=2 diceY=1 diceB=3 diceG=4",
			Player.Run("prefs iRed iYlw iBlu iGrn i246 iPly diceR diceY diceB diceG"));
	}

	[Fact]
	public void MultiPlayerSetupStartsTheMatch() {
		// left by an earlier single-player match
		foreach (string dice in new[] { "diceR", "diceY", "diceB", "diceG" }) PlayerPrefs.SetInt(dice, 1);
		Player.Open("level03", 480, 800);
		Player.Run("click 240 422");
		string setup = Player.Run("wait 2");
		Assert.StartsWith("level02\n", setup);
		// The expected rects are in layout pixels at 480x800.
		Assert.Contains("button btnUser40b (255,235,80,40)", setup);
		Assert.Contains("button btnCom40b (360,310,80,40)", setup);
		Assert.Contains("button btnUser40b (255,385,80,40)", setup);
		Assert.Contains("button btnCom40b (360,460,80,40)", setup);
		Player.Run("click 190 480"); // green none
		Player.Run("click 340 644");
		Assert.StartsWith("level01\n", Player.Run("wait 2"));
		Assert.Contains("iRed=1 iYlw=2 iBlu=1 iGrn=0 i246=0 iPly=99 diceR=0 diceY=0 diceB=0 diceG=0",
			Player.Run("prefs iRed iYlw iBlu iGrn i246 iPly diceR diceY diceB diceG"));
	}

	[Fact]
	public void BackReturnsToTheTitle() {
		foreach (string setup in new[] { "level04", "level02" }) {
			Player.Open(setup, 480, 800);
			Assert.StartsWith("level03\n", Player.Run("click 140 644"));
		}
	}

	[Fact]
	public void QuitEndsThePlayerOneSecondLater() {
		Player.Open("level03", 480, 800);
		Player.Run("click 240 502");
		Player.Run("wait 0.9");
		Assert.False(Application.isQuitting);
		// Wait 0.9 runs 58 frames, since 57/64 is 0.890625 and 58/64 passes 0.9. Wait 0.1 then
		// runs 7 more frames, which crosses the one-second mark. The report ends with "quit"
		// followed by the blank line that Report always adds.
		Assert.EndsWith("quit\n\n", Player.Run("wait 0.1"));
	}

	[Fact]
	public void SpeakerMutesAndUnmutesTheMusic() {
		PlayerPrefs.SetInt("iSound", 1);
		Assert.Contains("speaker: sound on, music plays", Player.Open("level03", 480, 800));
		Assert.Contains("speaker: muted, music paused", Player.Run("mute"));
		Assert.Equal(0, PlayerPrefs.GetInt("iSound"));
		Assert.Contains("speaker: sound on, music plays", Player.Run("mute"));
	}

	[Fact]
	public void MultiPlayerStartIsRefusedWithoutEnoughUsers() {
		AssertRefused(1, 0, 0, 0); // a lone user
		AssertRefused(2, 2, 2, 2); // no user
		// The scene from the second refused setup is still loaded, with no user among the colours,
		// so the tests expect the same Start tap to succeed in the editor.
		Application.isEditor = true;
		Player.Run("click 340 644");
		Assert.StartsWith("level01\n", Player.Run("wait 2"));
		Assert.Equal(99, PlayerPrefs.GetInt("iPly"));
	}

	static void AssertRefused(int red, int ylw, int blu, int grn) {
		PlayerPrefs.SetInt("iRed", red);
		PlayerPrefs.SetInt("iYlw", ylw);
		PlayerPrefs.SetInt("iBlu", blu);
		PlayerPrefs.SetInt("iGrn", grn);
		Player.Open("level02", 480, 800);
		// Report clears the played list each time, so only this tap's sound is listed.
		Assert.Contains("sounds: audio4Click\n", Player.Run("click 340 644"));
		Player.Run("wait 2");
		Assert.Equal("level02", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("iPly"));
	}

	[Fact]
	public void SinglePlayerEnemiesAreTheOppositeColourOrAllTheOthers() {
		Player.Open("level04", 480, 800);
		Player.Run("click 385 305"); // green
		Player.Run("click 220 430"); // 1 enemy
		Player.Run("click 340 644");
		Assert.Contains("iRed=0 iYlw=2 iBlu=0 iGrn=1 diceR=2 diceY=3 diceB=4 diceG=1",
			Player.Run("prefs iRed iYlw iBlu iGrn diceR diceY diceB diceG"));
		Player.Open("level04", 480, 800);
		Player.Run("click 385 305");
		Player.Run("click 390 430"); // 3 enemies
		Player.Run("click 340 644");
		Assert.Contains("iRed=2 iYlw=2 iBlu=2 iGrn=1", Player.Run("prefs iRed iYlw iBlu iGrn"));
	}

	[Fact]
	public void TapsAreScaledToTheScreen() {
		Player.Open("level03", 1080, 1920);
		Player.Run("click 240 682");
		Assert.Equal(0, PlayerPrefs.GetInt("iTSE"));
		// The tap is 240 times 2.25, where 2.25 is 1080/480. GUI.Button maps it back through
		// GUI.matrix before testing it against the rect.
		Player.Run("click 540 1534"); // the language button's centre times 2.25
		Assert.Equal(1, PlayerPrefs.GetInt("iTSE"));
	}

	[Fact]
	public void TitleWritesAnUnknownLanguageBackAsZero() {
		PlayerPrefs.SetInt("iTSE", 7);
		// The tests expect a stored language of 7 to fall back to the buttons shown for 0.
		Assert.Contains("button btnTrad ", Player.Open("level03", 480, 800));
		Assert.Equal(0, PlayerPrefs.GetInt("iTSE"));
	}
}
