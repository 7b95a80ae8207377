/*
 * Drives the whole game through Host as a player would: taps, waits and boots, then checks scene
 * objects, sprite names, saved preferences and the text the game writes to the console. Each test
 * gets its own preferences file and console capture in the constructor, and Dispose restores the
 * console and deletes the file. The helpers build on one another: Output captures the log of an
 * action, Run and Boot wrap it, and EnterRoom, Pick and ReachGameOver chain these to reach a given
 * point in play. Timing is checked by splitting waits around a threshold, for example 0.9 then 0.2
 * seconds around a one-second delay.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the host, as a person would, on settings of its own.
public class GameTests : IDisposable {
	/// <summary>
	/// xUnit creates a new instance for each test, so every test writes to a fresh, uniquely named
	/// preferences file.
	/// </summary>
	private string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	private StringWriter output = new StringWriter();
	/// <summary>
	/// The real console writer is kept so Dispose can put it back after output has been redirected
	/// into the StringWriter.
	/// </summary>
	private TextWriter console = Console.Out;

	// The first start, which writes the defaults.
	public GameTests() {
		Console.SetOut(this.output);
		// This first boot writes the default preferences that
		// StartUpWritesTheDefaultsOnceAndCountsEachStart checks, and it sets GameCounter to 1.
		Host.Boot(this.prefs);
	}

	public void Dispose() {
		Console.SetOut(this.console);
		File.Delete(this.prefs);
	}

	// What the game wrote while this ran.
	private string Output(Action act) {
		// Only text appended after this length belongs to the action, so earlier output in the
		// same test does not leak into what is returned.
		int from = this.output.GetStringBuilder().Length;
		act();
		return this.output.ToString().Substring(from);
	}

	private string Boot() {
		return this.Output(() => Host.Boot(this.prefs));
	}

	private string Run(params string[] commands) {
		// Commands run in the given order, and their combined log comes back as one string.
		return this.Output(() => Array.ForEach(commands, Host.Command));
	}

	private void Save(string key, int value) {
		// PlayerPrefs.path is global, so it is pointed at this test's file before every write.
		PlayerPrefs.path = this.prefs;
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}

	private int Saved(string key) {
		// The path is set again before reading, for the same reason as in Save.
		PlayerPrefs.path = this.prefs;
		return PlayerPrefs.GetInt(key);
	}

	private static bool Active(string name) {
		return GameObject.Find(name) != null;
	}

	private static string Sprite(string name) {
		return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
	}

	private static string State(string name) {
		return GameObject.Find(name).GetComponent<Animator>().state;
	}

	private static string[] Clips() {
		return GameObject.Find("SoundManager").GetComponents<AudioSource>().Select(s => s.clip.name).ToArray();
	}

	private static MainManager Main {
		get { return SingletonMonoBehaviour<MainManager>.Instance; }
	}

	// Past the tutorial, into the Room of that level, and through its countdown.
	private string EnterRoom(string level) {
		this.Save("WatchTutorial", 1);
		this.Boot();
		// The level opens the Room after one second, hence the wait of 1.1. The second wait of 3.1
		// lets the countdown finish so a pick is accepted.
		return this.Run("tap StartButton", "tap " + level + "Button", "wait 1.1", "wait 3.1");
	}

	// The side with a whole passage and no obstacle or an exit sign.
	private static string RightSide() {
		bool whole = new[] { "arch", "cave", "door" }.Contains(Sprite("exitL"));
		// If exitL shows arch, cave or door and objectL is either inactive or shows exit, the
		// answer is L. Every other case gives R, so the code assumes exactly one side is correct.
		return whole && (!Active("objectL") || Sprite("objectL") == "exit") ? "L" : "R";
	}

	private string Pick(bool right) {
		string side = RightSide();
		// The comparison picks the correct side when right is true and the other side when it is
		// false. For example, with side R and right false, false == false is true, so the tap goes
		// to SelectButtonL.
		return this.Run("tap SelectButton" + (right == (side == "L") ? "L" : "R"));
	}

	private string ReachGameOver(string level, int stage) {
		this.EnterRoom(level);
		// Setting stageNo directly skips playing up to that stage. A wrong pick then ends the game
		// at this count.
		Main.stageNo = stage;
		this.Pick(false);
		// The GameOver scene loads two seconds after the wrong pick, so 2.1 seconds is enough to
		// reach it.
		return this.Run("wait 2.1");
	}

	[Fact]
	public void StartUpWritesTheDefaultsOnceAndCountsEachStart() {
		Assert.Contains("scene: Title", this.output.ToString());
		// Sorting the lines makes the check independent of the order in which the keys are written
		// to the file.
		Assert.Equal(new[] { "GameCounter=1", "SoundMute=0", "StageEasyMaxNo=0", "StageHardMaxNo=0", "StageNormalMaxNo=0", "Version=1", "WatchTutorial=0" },
		             File.ReadAllLines(this.prefs).OrderBy(l => l));
		foreach (string manager in new[] { "MainManager", "SoundManager", "SpriteManager", "TouchManager", "IMobileInterstitialAdController" }) {
			Assert.True(Active(manager), manager);
		}
		// The clips must be a subset of these, so the SoundManager's sources may hold fewer clips
		// but no others.
		Assert.Subset(Clips().ToHashSet(), new[] { "SE/enter6", "SE/one15", "SE/button23", "SE/a3-073_paw_01", "SE/syutudai" }.ToHashSet());

		this.Run("tap StartButton", "tap TutorialWindow");
		// A second boot raises GameCounter to 2 and keeps the WatchTutorial and Version values
		// that were already saved.
		this.Boot();
		Assert.Equal(2, this.Saved("GameCounter"));
		Assert.Equal(1, this.Saved("WatchTutorial"));
		Assert.Equal(1, this.Saved("Version"));
	}

	[Fact]
	public void TitleShowsEachBestAsDigitsOnesFirstAndPlaysItsBgm() {
		this.Save("StageEasyMaxNo", 305);
		this.Save("StageHardMaxNo", 123456789);
		string log = this.Boot();
		// Digits are listed ones place first. With a best of 305, the places 1, 10 and 100 show 5,
		// 0 and 3, and there is no thousands place.
		Assert.Equal(new[] { "stageNoSprite5", "stageNoSprite0", "stageNoSprite3" }, new[] { "bestEASY1", "bestEASY10", "bestEASY100" }.Select(Sprite));
		Assert.False(Active("bestEASY1000"));
		Assert.Equal("stageNoSprite0", Sprite("bestNORMAL1"));
		Assert.False(Active("bestNORMAL10"));
		// The value 123456789 has nine digits, but eight places exist, and each of them shows 9.
		Assert.All(new[] { "1", "10", "100", "1000", "10000", "100000", "1000000", "10000000" }, n => Assert.Equal("stageNoSprite9", Sprite("bestHARD" + n)));
		Assert.Equal("SoundOn", State("VolumeButton"));
		Assert.Contains("sound: play BGM/tw051, looping", log);
	}

	[Fact]
	public void StartShowsTheTutorialUntilItIsClosedOnceThenTheLevelSelect() {
		this.Run("tap StartButton");
		Assert.True(Active("TutorialWindow"));
		Assert.False(Active("bg"));
		this.Run("tap TutorialWindow");
		Assert.Equal(1, this.Saved("WatchTutorial"));
		Assert.False(Active("TutorialWindow"));
		Assert.True(Active("levelSelectWindow"));
		this.Run("tap BackButton");
		Assert.False(Active("levelSelectWindow"));
		Assert.True(Active("bg"));
		// After Back, the level buttons are inactive, so Host reports that it found no active
		// button to tap.
		Assert.Contains("no active button HARDButton", this.Run("tap HARDButton"));
		this.Run("tap StartButton");
		Assert.False(Active("TutorialWindow"));
		Assert.True(Active("levelSelectWindow"));
	}

	[Fact]
	public void APressThatEndsOnAnotherObjectDoesNothing() {
		Host.Touch("StartButton", TouchPhase.Began);
		// The press begins on StartButton and ends on VolumeButton, so neither button acts and
		// nothing is logged.
		string log = this.Output(() => Host.Touch("VolumeButton", TouchPhase.Ended));
		Assert.Equal("", log);
		Assert.False(Active("TutorialWindow"));
		Assert.Equal("SoundOn", State("VolumeButton"));
	}

	[Fact]
	public void ALevelButtonSetsTheDifficultyAndOpensTheRoomASecondLater() {
		this.Save("WatchTutorial", 1);
		this.Boot();
		string log = this.Run("tap StartButton", "tap HARDButton");
		// HARD maps to difficult 2. ReplayOpensTheRoomAgain shows that NORMAL maps to 1.
		Assert.Equal(2, Main.difficult);
		Assert.False(Active("HARDButton"));
		Assert.Equal("LevelSelectAnime", State("hardAnimeButton"));
		Assert.True(Active("easyAnimeButton"));
		Assert.Contains("sound: stop BGM/tw051", log);
		Assert.Contains("sound: play once SE/one15", log);
		Assert.DoesNotContain("BGM/tw051", Clips());
		// The Room opens one second after the tap: it has not opened by 0.9 seconds and has opened
		// by 1.1.
		Assert.DoesNotContain("scene: Room", this.Run("wait 0.9"));
		Assert.Contains("scene: Room", this.Run("wait 0.2"));
	}

	[Fact]
	public void MuteIsSavedAndAppliedAtTheNextStart() {
		this.Run("tap VolumeButton");
		Assert.Equal("SoundOff", State("VolumeButton"));
		Assert.Equal(1, this.Saved("SoundMute"));
		string log = this.Boot();
		Assert.True(SingletonMonoBehaviour<SoundManager>.Instance.mute);
		Assert.Equal("SoundOff", State("VolumeButton"));
		Assert.Contains("sound: play BGM/tw051, looping, muted", log);

		// The wait of 4.2 covers both the one-second delay before the Room and its countdown, so
		// the Room's BGM has started muted before the volume tap.
		log = this.Run("tap StartButton", "tap TutorialWindow", "tap EASYButton", "wait 4.2", "tap VolumeButton");
		Assert.Contains("sound: play BGM/nv_01, muted", log);
		Assert.Equal("SoundOn", State("VolumeButton"));
		Assert.Equal(0, this.Saved("SoundMute"));
		Assert.False(SingletonMonoBehaviour<SoundManager>.Instance.mute);
	}

	[Fact]
	public void ARightPickCountsTheStageUpWithTheZoomAndAngels() {
		this.Save("WatchTutorial", 1);
		this.Boot();
		this.Run("tap StartButton", "tap EASYButton", "wait 1.1");
		Assert.True(Active("countDown3"));
		Assert.True(Active("blackCover"));
		Assert.Equal(new[] { "time3L", "time0S", "time0S" }, new[] { "time1", "timeMS10", "timeMS100" }.Select(Sprite));
		// A tap during the countdown must not count: stageNo stays 0 and the stage time still
		// shows 3.
		this.Run("tap SelectButtonL", "wait 2");
		Assert.True(Active("countDown1"));
		Assert.Equal(0, Main.stageNo);
		Assert.Equal("time3L", Sprite("time1"));
		this.Run("wait 1.1");
		Assert.False(Active("blackCover"));
		Assert.Equal("time2L", Sprite("time1"));

		string side = RightSide();
		// The angel lives under the exit of the correct side, so it is found before the pick moves
		// on to the next stage.
		GameObject angel = GameObject.Find("angelExit" + side).transform.FindChild("AngelL").gameObject;
		float startY = angel.transform.position.y;
		string log = this.Pick(true);
		Assert.Contains("sound: play once SE/enter6", log);
		Assert.DoesNotContain("no active button", log);
		Assert.Equal(1, Main.stageNo);
		Assert.Equal("stageNoSprite1", Sprite("stageNo1"));
		Assert.Equal(new[] { "time3L", "time0S", "time0S" }, new[] { "time1", "timeMS10", "timeMS100" }.Select(Sprite));
		Assert.True(Active("animationExit"));
		this.Run("wait 0.3");
		// About halfway through the exit animation, the angel is visible and has risen. By 0.7
		// seconds it is transparent again and back at its start height.
		Assert.True(angel.renderer.material.color.a > 0.9f);
		Assert.True(angel.transform.position.y > startY);
		this.Run("wait 0.4");
		Assert.Equal(0f, angel.renderer.material.color.a);
		Assert.Equal(startY, angel.transform.position.y);
		Assert.False(Active("animationExit"));
		Assert.True(Active("SelectButtonL"));
	}

	[Fact]
	public void PassagesComeFromTheLevelsListsOnEitherSide() {
		this.EnterRoom("EASY");
		// Twenty stages of EASY are checked. Each one must have a whole passage on the correct
		// side, a blocked one on the other, and no object on either side.
		for (int stage = 1; stage <= 20; stage++) {
			string right = RightSide(), wrong = right == "L" ? "R" : "L";
			Assert.Contains(Sprite("exit" + right), new[] { "arch", "cave", "door" });
			Assert.Contains(Sprite("exit" + wrong), new[] { "cave_rubble", "door_barricade" });
			Assert.False(Active("objectL") || Active("objectR"));
			this.Pick(true);
			this.Run("wait 0.5");
			Assert.Equal(stage, Main.stageNo);
		}
	}

	[Fact]
	public void TheStageTimeIsThreeTwoOrOneSecondsByLevel() {
		foreach (string level in new[] { "EASY", "NORMAL", "HARD" }) {
			this.EnterRoom(level);
			this.Pick(true);
			// After a pick, the new stage's time shows 3, 2 or 1 whole seconds for EASY, NORMAL or
			// HARD.
			Assert.Equal(level == "EASY" ? "time3L" : level == "NORMAL" ? "time2L" : "time1L", Sprite("time1"));
			Assert.Equal("time0S", Sprite("timeMS10"));
		}
	}

	[Fact]
	public void HardSpeedsUpAtEveryFiftiethStageFromTheNextStageOn() {
		this.EnterRoom("HARD");
		string[] limits = { "time9S", "time8S", "time7S", "time6S", "time5S" };
		for (int step = 0; step < 5; step++) {
			// The values 49, 99, 149 and so on mean the pick makes the stage 50, 100 or 150. For
			// example, at step 2 the stage goes from 149 to 150, and the stage after it shows
			// time0L and time7S.
			Main.stageNo = 49 + 50 * step;
			string log = this.Pick(true);
			Assert.Contains("sound: play once SE/syutudai", log);
			Assert.True(Active("speedUPSprite"));
			this.Run("wait 0.5");
			this.Pick(true);
			Assert.Equal("time0L", Sprite("time1"));
			Assert.Equal(limits[step], Sprite("timeMS10"));
			this.Run("wait 0.5");
			// The speed-up sound plays only on the pick that lands on a multiple of 50, not on the
			// pick after it.
			Assert.DoesNotContain("SE/syutudai", this.Pick(true));
			this.Run("wait 0.6");
			Assert.False(Active("speedUPSprite"));
		}
	}

	[Fact]
	public void AWrongPickOrTheTimeRunningOutEndsTheGame() {
		this.EnterRoom("HARD");
		string side = RightSide() == "L" ? "R" : "L";
		string log = this.Pick(false);
		Assert.True(Active("batsu" + side));
		Assert.False(Active("batsu" + (side == "L" ? "R" : "L")));
		Assert.Contains("sound: stop BGM/nv_01", log);
		Assert.Contains("sound: play once SE/a3-073_paw_01", log);
		Assert.Contains("no active button SelectButtonL", this.Run("tap SelectButtonL"));
		// GameOver loads two seconds after a wrong pick: it has not loaded at 1.9 seconds and has
		// loaded by 2.1.
		Assert.DoesNotContain("scene: GameOver", this.Run("wait 1.9"));
		Assert.Contains("scene: GameOver", this.Run("wait 0.2"));

		this.EnterRoom("HARD");
		// A HARD stage lasts one second. The time-up sprite is absent after 0.8 seconds and
		// appears once 1.0 second has passed.
		this.Run("wait 0.8");
		Assert.False(Active("timeUPSprite"));
		log = this.Run("wait 0.2");
		Assert.True(Active("timeUPSprite"));
		Assert.Contains("sound: play once SE/a3-073_paw_01", log);
		Assert.Equal("time0L", Sprite("time1"));
		Assert.Contains("scene: GameOver", this.Run("wait 2.1"));
	}

	[Fact]
	public void GameOverShowsTheStageReachedAndSavesANewBest() {
		string log = this.ReachGameOver("EASY", 12);
		// The stage number 12 is shown ones place first as 2 and 1. It has no hundreds place.
		Assert.Equal(new[] { "stageNoSprite2", "stageNoSprite1" }, new[] { "stageNo1", "stageNo10" }.Select(Sprite));
		Assert.False(Active("stageNo100"));
		Assert.True(Active("newRecord"));
		Assert.Equal(12, this.Saved("StageEasyMaxNo"));
		Assert.True(Active("lobiText"));
		Assert.DoesNotContain("community: ranking", log);
		Assert.Contains("sound: play BGM/st008", log);
		// The game-over screen fades in. The background is still partly transparent at first and
		// fully opaque two seconds later, when the interstitial ad is shown.
		Assert.True(GameObject.Find("bg").renderer.material.color.a < 1);
		log = this.Run("wait 2");
		Assert.Contains("ad: interstitial shown", log);
		Assert.Equal(1f, GameObject.Find("bg").renderer.material.color.a);
		Assert.Equal(1f, GameObject.Find("gameOverTitle").renderer.material.color.a);
	}

	[Fact]
	public void ABestIsKeptOnlyWhenStrictlyGreaterPerLevel() {
		this.Save("StageEasyMaxNo", 12);
		this.Save("StageNormalMaxNo", 30);
		// A value equal to the saved best, 12, does not count as a new record. NORMAL's 13 stays
		// below its own best of 30, because each level keeps a separate best.
		this.ReachGameOver("EASY", 12);
		Assert.False(Active("newRecord"));
		this.ReachGameOver("NORMAL", 13);
		Assert.False(Active("newRecord"));
		Assert.Equal(30, this.Saved("StageNormalMaxNo"));
		this.ReachGameOver("EASY", 13);
		Assert.True(Active("newRecord"));
		Assert.Equal(13, this.Saved("StageEasyMaxNo"));
		Assert.Equal(30, this.Saved("StageNormalMaxNo"));
	}

	[Fact]
	public void ReplayOpensTheRoomAgainAtStageZeroAndTitleTheTitle() {
		this.ReachGameOver("NORMAL", 7);
		string log = this.Run("tap ReplayButton");
		Assert.Contains("sound: stop BGM/st008", log);
		Assert.Contains("scene: Room", log);
		// Replay resets the stage to zero but keeps the difficulty, which is 1 for NORMAL.
		Assert.Equal(0, Main.stageNo);
		Assert.Equal(1, Main.difficult);
		Assert.DoesNotContain("BGM/st008", Clips());
		this.ReachGameOver("NORMAL", 7);
		log = this.Run("tap TitleButton");
		Assert.Contains("scene: Title", log);
		Assert.Contains("sound: play BGM/tw051, looping", log);
		// The Title screen reads the NORMAL best of 7 that this game-over saved.
		Assert.Equal("stageNoSprite7", Sprite("bestNORMAL1"));
	}

	[Fact]
	public void RankingSignsUpFirstAndSendsEachBestAboveZero() {
		this.Save("StageEasyMaxNo", 5);
		this.Save("StageHardMaxNo", 7);
		this.Boot();
		string log = this.Run("tap Ranking");
		Assert.Contains("community: signed up", log);
		Assert.Contains("community: ranking stageEasy sent 5", log);
		Assert.Contains("community: ranking stageHard sent 7", log);
		// The NORMAL best is still 0, so it is not sent. Only bests above zero go to the ranking.
		Assert.DoesNotContain("stageNormal", log);
		Assert.Contains("community: ranking opened", log);
		Assert.DoesNotContain("no receiver", log);
		log = this.Run("tap Ranking");
		// Sign-up happens only on the first ranking tap. The second tap opens the ranking
		// directly.
		Assert.DoesNotContain("signed up", log);
		Assert.Contains("community: ranking opened", log);

		// Ready now: a new best goes to the ranking as the game-over screen opens.
		this.Run("tap StartButton", "tap TutorialWindow", "tap NORMALButton", "wait 4.2");
		Main.stageNo = 9;
		this.Pick(false);
		log = this.Run("wait 2.1");
		Assert.Contains("community: ranking stageNormal sent 9", log);
		Assert.False(Active("lobiText"));
	}

	[Fact]
	public void RankingOnGameOverSignsUpAndOpensTheRanking() {
		this.ReachGameOver("HARD", 4);
		string log = this.Run("tap Ranking");
		Assert.Contains("community: ranking stageHard sent 4", log);
		// The ranking opens on the HARD ranking together with the value 4 that was just sent.
		Assert.Contains("community: ranking opened [stageHard 4]", log);
		Assert.DoesNotContain("no receiver", log);
	}

	[Fact]
	public void LobiOpensTheCommunityChat() {
		Assert.Contains("community: chat view opened", this.Run("tap Lobi"));
		this.ReachGameOver("EASY", 1);
		Assert.Contains("community: chat view opened", this.Run("tap Lobi"));
	}

	[Fact]
	public void ShareOnGameOverPostsTheStageReached() {
		this.Save("StageEasyMaxNo", 20);
		this.Boot();
		// From the Title screen, the post carries fixed text. After a game-over, the post ends
		// with the stage reached, 12 here.
		Assert.Contains("share to Twitter: 君は逃げ切ることが出来るか？", this.Run("tap Twitter"));
		this.ReachGameOver("EASY", 12);
		Assert.Matches("share to Line: .*12面到達！", this.Run("tap Line"));
		Assert.Matches("share to Twitter: .*12面到達！", this.Run("tap Twitter"));
	}

	[Fact]
	public void SpritesArePlacedFromTheLowerLeftCornerInWholeHalfScreens() {
		Screen.width = 1125;
		try {
			this.Boot();
			GameObject o = new GameObject("o");
			o.transform.localScale = new Vector3(2, 3, 1);
			SingletonMonoBehaviour<SpriteManager>.Instance.initSprite(o, 100, 200, -1);
			// The expected x of -462 is 100 minus 562, the whole half of 1125. The expected y of
			// -368 is likewise 200 minus 568. The z value and the scale pass through unchanged.
			Assert.Equal(-462f, o.transform.position.x);
			Assert.Equal(-368f, o.transform.position.y);
			Assert.Equal(-1f, o.transform.position.z);
			Assert.Equal(2f, o.transform.localScale.x);
			Assert.Equal(3f, o.transform.localScale.y);
		} finally {
			// Screen.width is global state, so it is set back to 640 even if an assertion fails,
			// and later tests do not see 1125.
			Screen.width = 640;
		}
	}

	[Fact]
	public void TouchManagerWritesTheTouchStateEveryFrame() {
		Host.Touch("Lobi", TouchPhase.Began);
		Assert.Equal("Touch Now: True", GameObject.Find("touchNowInfoGUIText").GetComponent<GUIText>().text);
		Assert.Equal("Touch: False", GameObject.Find("touchInfoGUIText").GetComponent<GUIText>().text);
		Host.Touch("Lobi", TouchPhase.Ended);
		// Touch becomes true only on the frame the touch ends. After one more frame of 0.02
		// seconds it reads false again.
		Assert.Equal("Touch: True", GameObject.Find("touchInfoGUIText").GetComponent<GUIText>().text);
		Assert.Equal("Touch Now: False", GameObject.Find("touchNowInfoGUIText").GetComponent<GUIText>().text);
		Assert.Equal("Drag: False", GameObject.Find("dragInfoGUIText").GetComponent<GUIText>().text);
		// After the touch ends, no starting object is recorded, so the label shows nothing after
		// the colon.
		Assert.Equal("Touch Start Obj: ", GameObject.Find("touchStartObjectInfoGUIText").GetComponent<GUIText>().text);
		this.Run("wait 0.02");
		Assert.Equal("Touch: False", GameObject.Find("touchInfoGUIText").GetComponent<GUIText>().text);
	}

	[Fact]
	public void CommunityCallsReachTheBridgeWithTheirArgumentsInOrder() {
		const string bridge = "com.beltelio.nakamap.sdk.unity.NakamapBridge.";
		Assert.Equal(bridge + "NakamapMakeGroupWithName(o, cb, id, g, a,b)\n", this.Output(() => NakamapUnity.NakamapMakeGroupWithName("o", "cb", "id", "g", new System.Collections.Generic.List<string> { "a", "b" })));
		// The enum arguments reach the bridge as numbers: LastWeek as 3 and Self as 1. The list of
		// names is joined as a,b.
		Assert.Equal(bridge + "NakamapGetRanking(o, cb, id, r, 3, 1, 5, 10)\n", this.Output(() => NakamapUnity.NakamapGetRanking("o", "cb", "id", "r", NakamapUnity.RankingRange.LastWeek, NakamapUnity.RankingCursorOrigin.Self, 5, 10)));
		// A boolean value of true is passed to the bridge as 1.
		Assert.Equal(bridge + "NakamapRegisterUnreadObserver(o, cb, 1)\n", this.Output(() => NakamapUnity.NakamapRegisterUnreadObserver("o", "cb", true)));
		// Only the ranking id reaches the bridge. The position and arrow direction are dropped.
		Assert.Equal(bridge + "NakamapOpenRankingWithRankingId(r)\n", this.Output(() => NakamapUnity.NakamapOpenRankingEntries("r", 1, 2, NakamapUnity.ArrowDirection.Up)));
		Assert.Equal(bridge + "NakamapOpenChatWithMessage(g, m)\n", this.Output(() => NakamapUnity.NakamapOpenChatWithMessage("g", "m", 1, 2, NakamapUnity.ArrowDirection.Left)));
		// Calls that are not available on this platform write a notice instead of calling the
		// bridge.
		Assert.Equal("NakamapSetClientId is iOS only\n", this.Output(() => NakamapUnity.NakamapSetClientId("c")));
		Assert.Equal("Not supported yet\n", this.Output(() => NakamapUnity.NakamapSendAppData("o", "cb", "id", "d")));
		Assert.False(NakamapUnity.NakamapIsInstalled());
	}
}
