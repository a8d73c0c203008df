/*
 * These tests drive the game end to end through Game.Begin and Game.Run, the same command path the
 * console uses. They read the scripts' state through static instances and static fields, and
 * through reflection for the per-button counts and SoundManager's flags. The constructor resets
 * shared state before every test: it destroys the kept SoundManager, clears PlayerPrefs, restores
 * Time.timeScale, silences output and records the clock. Clock measures seconds from that moment,
 * and every timed assert rests on the 1/60 s frames that Game's wait runs. Miss and Survive play
 * the round, while SetCount forces a board directly.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The scripts share static state (instances, PlayerPrefs, Time): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as the program does, through example/'s scenes and the commands' handlers.
public class GameTests
{
    /// <summary>
    /// Engine time is static and never reset, so each test measures from Time.time at its own
    /// start.
    /// </summary>
    readonly float begun;

    public GameTests()
    {
        if (SoundManager.instance != null)
        {
            // The SoundManager survives scene loads, so it is removed here before Begin builds the
            // title scene again.
            Object.Destroy(SoundManager.instance.gameObject);
        }
        PlayerPrefs.DeleteAll();
        // An earlier test may leave timeScale at 0 after an escape, and at 0 the frames would not
        // advance time.
        Time.timeScale = 1;
        Game.output = TextWriter.Null;
        Game.Begin();
        begun = Time.time;
    }

    float Clock()
    {
        return Time.time - begun;
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Game.Run(command);
        }
    }

    static void Wait(double seconds)
    {
        // Invariant formatting matches Do's invariant parse, so 0.2 is written as "0.2" whatever
        // the machine's culture.
        Game.Run("wait " + seconds.ToString(CultureInfo.InvariantCulture));
    }

    static int Count(int button)
    {
        // This reads the raw static count, which can differ from Game.Shown: a count of 7 shows as
        // 3 until the game lowers it.
        return (int)typeof(GameManager).GetField("btn" + button + "_life").GetValue(null);
    }

    static void SetCount(int button, int count)
    {
        typeof(GameManager).GetField("btn" + button + "_life").SetValue(null, count);
    }

    static string Line()
    {
        return DialogueManager.instance.dialogueText.text;
    }

    static AudioSource Music()
    {
        return SoundManager.instance.soundManagerAudio;
    }

    static int Hearts()
    {
        GameManager game = GameManager.instance;
        return new[] { game.life1_Image, game.life2_Image, game.life3_Image, game.life4_Image }.Count(heart => heart.activeSelf);
    }

    // Clicks an unlit button, then waits out the grace.
    static void Miss()
    {
        // First takes the lowest-numbered unlit button, and it throws if all sixteen are lit.
        Run("click " + Enumerable.Range(1, 16).First(button => Count(button) == 0), "wait 2");
    }

    // Plays as a player would: clicks each lit button until the condition holds.
    static void Survive(Func<bool> until)
    {
        // Each step clicks one button or waits 0.05 s (3 frames). The cap of 40000 steps bounds a
        // run that never meets the condition, and the assert then fails.
        for (int step = 0; step < 40000 && !until(); step++)
        {
            // FirstOrDefault gives 0 when no button is both counted and shown, and 0 chooses the
            // wait.
            int lit = Enumerable.Range(1, 16).FirstOrDefault(button => Count(button) > 0 && Game.Shown(button) >= 0);
            Run(lit > 0 ? "click " + lit : "wait 0.05");
        }
        Assert.True(until());
    }

    [Fact] // 1
    public void TitleStartSetsTheChosenMusicAloneCountsTheChallengeAndLoadsTheGame()
    {
        // challengeCount is static and not reset between tests, so the check is relative to its
        // value before start.
        int challenges = TitleManager.challengeCount;
        Run("start n3");
        Assert.Equal(1, Engine.scene);
        Assert.Equal(challenges + 1, TitleManager.challengeCount);
        Assert.True(PerformanceManager.nightmareModeOn);
        // This collects every public static bool of SoundManager that is true; it must be exactly
        // one, the chosen music's flag.
        string[] flags = typeof(SoundManager).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(field => field.FieldType == typeof(bool) && (bool)field.GetValue(null)).Select(field => field.Name).ToArray();
        Assert.Equal(new[] { "n3bool" }, flags);

        // Returning to the title and starting again clears the previous music's flag.
        Run("main", "start aRandom");
        Assert.False(PerformanceManager.nightmareModeOn);
        Assert.True(SoundManager.aRandom);
        Assert.False(SoundManager.n3bool);
    }

    [Theory] // 2
    [InlineData("a1", 1, "tutorial_Dialogue")]
    [InlineData("a1", 2, "challengeCount2_Dialogue")]
    [InlineData("a1", 3, "challengeCount3_Dialogue")]
    [InlineData("a1", 4, "challengeCount4_Dialogue")]
    [InlineData("a1", 5, "challengeCount5_Dialogue")]
    [InlineData("a1", 10, "challengeCount10_Dialogue")]
    [InlineData("a1", 30, "challengeCount30_Dialogue")]
    [InlineData("a1", 50, "challengeCount50_Dialogue")]
    [InlineData("a1", 100, "challengeCount100_Dialogue")]
    [InlineData("a1", 7, "challengeCount5Over")]
    [InlineData("n1", 1, "")]
    public void OpeningOpensTheCurtainsThenShowsTheChallengesDialogueOrTheNightmare(string music, int challenge, string dialogue)
    {
        // Start adds one, so challenge 7 is set as 6, reaches 7 and expects a line that begins
        // with challengeCount5Over. For n1 the expected prefix is empty, which any line starts
        // with, so only the nightmare effect is checked.
        TitleManager.challengeCount = challenge - 1;
        Run("start " + music, "wait 1.9");
        Assert.Equal("3:0", Timer.instance.timerText.text);
        Assert.True(PerformanceManager.instance.curtainLight.activeSelf);
        Wait(0.2);
        Assert.Equal("CurtainOpen", PerformanceManager.instance.curtainsAnimator.lastTrigger);
        Assert.False(PerformanceManager.instance.curtainLight.activeSelf);
        Wait(2);
        Assert.StartsWith(dialogue, Line());
        Assert.Equal(music == "n1", GameManager.instance.nightmareEffectCanvas.activeSelf);
    }

    [Fact] // 3
    public void MusicStartsAfterTwelveSecondsAndMrClickLightsTheTracksButtonsShowingCountsUpToThree()
    {
        Run("start a1");
        SetCount(1, 1);
        SetCount(2, 2);
        SetCount(3, 3);
        // A count of 7 is shown and kept as 3. All four counts are zeroed afterwards so they do
        // not disturb the rest of the test.
        SetCount(4, 7);
        Wait(0.1);
        Assert.Equal(new[] { 1, 2, 3, 3 }, new[] { Game.Shown(1), Game.Shown(2), Game.Shown(3), Game.Shown(4) });
        Assert.Equal(3, Count(4));
        for (int button = 1; button <= 4; button++)
        {
            SetCount(button, 0);
        }

        Wait(12);
        // About 12.1 s after start no clip is set yet; ten seconds later a1 is playing.
        Assert.Null(Music().clip);
        Wait(10);
        Assert.Equal("a1", Music().clip.name);
        Assert.True(Music().isPlaying);
        int[] lit = Enumerable.Range(1, 16).Where(button => Game.Shown(button) > 0).ToArray();
        Assert.NotEmpty(lit);
        // Every lit button must be among those eight, but not all eight have to be lit.
        Assert.Empty(lit.Except(new[] { 1, 3, 6, 8, 9, 11, 14, 16 })); // the first part of a1's pattern
    }

    [Fact] // 3
    public void SurvivorSixOpensWithItsOwnSymmetricPairs()
    {
        Run("start a6", "wait 12.4");
        Assert.Equal("a6", Music().clip.name);
        Assert.True(Count(1) > 0 && Count(16) > 0);
        Wait(0.5);
        Assert.True(Count(2) > 0 && Count(15) > 0);
    }

    [Theory] // 4
    [InlineData(3, 300)]
    [InlineData(2, 200)]
    [InlineData(1, 100)]
    public void ClickingALitButtonScoresByItsCountAndLowersIt(int count, int points)
    {
        Run("start a1", "wait 1");
        // The count is forced at 1 s. A click scores 100 per count, so 3 gives 300, and it lowers
        // the shown count by one.
        SetCount(6, count);
        Run("click 6");
        Assert.Equal(points, GameManager.instance.score);
        Assert.Equal(count - 1, Game.Shown(6));
    }

    [Fact] // 5
    public void AMissCostsAHeartAndFiveHundredShakesAndStartsTheGrace()
    {
        // Button 5 is unlit at 1 s, so clicking it is a miss: life falls from 3 to 2 and the score
        // to -500.
        Run("start a1", "wait 1", "click 5", "wait 0.1");
        Assert.Equal(2, GameManager.life);
        Assert.Equal(-500, GameManager.instance.score);
        Assert.Equal("Shake", CameraShake.instance.cameraAnimator.lastTrigger);
        Assert.Equal("ClickMiss", GameManager.instance.panelShakeUIAnimator.lastTrigger);
        Assert.Equal("HeartBroken_Dialogue 1", Line());

        Run("click 6", "wait 1"); // inside the grace
        Assert.Equal(2, GameManager.life);
        Wait(0.6);
        Assert.Equal(1, GameManager.life);
        Wait(2);
        Assert.Equal(1, Hearts());
    }

    [Theory] // 5
    [InlineData(false, 3)]
    [InlineData(true, 4)]
    public void AReviewerStartsWithFourHearts(bool reviewed, int hearts)
    {
        if (reviewed)
        {
            // Calling review on the title before start makes the next round begin with four
            // hearts.
            Run("review");
        }
        Run("start a1", "wait 0.1");
        Assert.Equal(hearts, GameManager.life);
        Assert.Equal(hearts, Hearts());
    }

    [Theory] // 6
    [InlineData(0, "^firstYouLose_Dialogue 1$", 5)]
    [InlineData(5, "^(YouLose|Lose[1-9])_Dialogue 1$", 7)]
    public void LosingTheLastHeartStopsTheRushAndTheEndMenuShowsTheScore(int challenges, string dialogue, double beforeCurtains)
    {
        // With challenges at 0 the losing line is firstYouLose and the curtains close 5 s later;
        // with 5 it is one of the other losing lines and the wait is 7 s.
        TitleManager.challengeCount = challenges;
        Run("start a1", "wait 12.5");
        Miss();
        Miss();
        Miss();
        Assert.Equal(0, GameManager.life);
        Assert.Matches(dialogue, Line());
        Assert.False(Music().isPlaying);
        // The checks bracket the curtain time by 0.2 s on each side: first every count is cleared
        // and there is no end menu, then the curtains are closed and the menu is up. The score of
        // -1500 is three misses at -500 each.
        Wait(beforeCurtains - 0.2);
        Assert.All(Enumerable.Range(1, 16), button => Assert.Equal(0, Count(button)));
        Assert.False(GameManager.instance.EndMenu.activeSelf);
        Wait(0.4);
        Assert.Equal("CurtainClose", PerformanceManager.instance.curtainsAnimator.lastTrigger);
        Assert.True(GameManager.instance.EndMenu.activeSelf);
        Assert.Equal("Score : -1500", GameManager.instance.endScoreText.text);
    }

    [Fact] // 6
    public void AllSixteenLitAtOnceLoses()
    {
        Run("start a1", "wait 12.5");
        for (int button = 1; button <= 16; button++)
        {
            // Every button is lit at once and nothing clicks them, so they stay at 1 and the round
            // is lost without a single click.
            SetCount(button, 1);
        }
        Wait(3);
        Assert.All(Enumerable.Range(1, 16), button => Assert.Equal(1, Count(button)));
        Assert.Equal("ClickMiss", GameManager.instance.life1_Animator.lastTrigger);
        Assert.False(Music().isPlaying);
        Wait(6.2);
        Assert.True(GameManager.instance.EndMenu.activeSelf);
    }

    [Fact] // 6
    public void TwoMissesInOneFrameOnTheLastHeartLose()
    {
        TitleManager.challengeCount = 0;
        Run("start a1", "wait 1");
        Miss();
        Miss();
        // Both -1 counts are set before a single 0.1 s wait, so both are met within the same
        // frames while one heart is left after the two misses.
        SetCount(1, -1);
        SetCount(2, -1);
        Wait(0.1);
        Assert.Equal(0, GameManager.life);
        Assert.Equal("firstYouLose_Dialogue 1", Line());
    }

    [Fact] // 7
    public void EndMenuRestartsOrReturnsToTheTitleAfterAnAd()
    {
        TitleManager.challengeCount = 0;
        Run("start a1", "wait 1");
        Miss();
        Miss();
        Miss();
        Wait(5.2);
        Assert.True(GameManager.instance.EndMenu.activeSelf);
        int ads = AdMobManager.instance.interstitialAdsAsked;

        // restart asks for one interstitial ad and reloads scene 1 with a fresh round: score 0,
        // three hearts and the end menu hidden.
        Run("restart");
        Assert.Equal(ads + 1, AdMobManager.instance.interstitialAdsAsked);
        Assert.Equal(1, Engine.scene);
        Assert.False(GameManager.instance.EndMenu.activeSelf);
        Assert.Equal(0, GameManager.instance.score);
        Assert.Equal(3, GameManager.life);

        // main, called from the game, asks for a second ad and loads the title, whose TitleManager
        // is built anew.
        Run("main");
        Assert.Equal(ads + 2, AdMobManager.instance.interstitialAdsAsked);
        Assert.Equal(0, Engine.scene);
        Assert.NotNull(TitleManager.instance);
    }

    [Fact] // 8, 10
    public void SurvivingANormalRoundAngersMrClickIntoANightmareRound()
    {
        Run("start a2");
        Survive(() => GameManager.instance.normalClear == 1);
        // The normal round clears between 192 and 193 s after the test began. Three seconds later
        // every button is hidden and the timer is back at 3:0.
        Assert.InRange(Clock(), 192, 193);
        Wait(3);
        Assert.All(Enumerable.Range(1, 16), button => Assert.Equal(-1, Game.Shown(button)));
        Assert.Equal("3:0", Timer.instance.timerText.text);
        Assert.Equal("AngryClickShake", CameraShake.instance.cameraAnimator.lastTrigger);

        // The cap of 1800 frames is 30 s; the loop stops on the first frame whose clip name starts
        // with n.
        for (int step = 0; step < 1800 && !Music().clip.name.StartsWith("n"); step++) // frame by frame: the board as the track starts, before its first lights show
        {
            Wait(1 / 60.0);
        }
        Assert.True(Music().isPlaying);
        Assert.Equal(3, GameManager.life);
        Assert.Equal(3, Hearts());
        // Button 1 is left out; buttons 2 to 16 must all show 0.
        Assert.All(Enumerable.Range(2, 15), button => Assert.Equal(0, Game.Shown(button)));
    }

    [Fact] // 9
    public void ClearingTheNightmareRoundRecordsItAndLoadsSceneTwo()
    {
        Run("start n1");
        Survive(() => Clock() > 63); // n1 stops its last pattern at 50 s of music and starts the next at 70 s
        // Survive is not running here, so nothing is clicked for 18 s, and at the end every count
        // is 0.
        Wait(18);
        Assert.All(Enumerable.Range(1, 16), button => Assert.Equal(0, Count(button)));
        Survive(() => GameManager.instance.nightmareClear == 1);
        // The nightmare round clears between 133 and 135 s. Eleven seconds later scene 1 is still
        // up with the timer at 2:0, and one more second loads scene 2 with NightmareClear stored.
        Assert.InRange(Clock(), 133, 135);
        Wait(11);
        Assert.Equal("2:0", Timer.instance.timerText.text);
        Assert.Equal(1, Engine.scene);
        Wait(1);
        Assert.Equal(2, Engine.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("NightmareClear"));
    }

    [Fact] // 10
    public void TimerShowsMinutesAndSecondsFromTheMusicsStart()
    {
        Run("start a1", "wait 12.2");
        Assert.Equal("3:0", Timer.instance.timerText.text);
        Wait(1.2);
        // The timer shows minutes and unpadded seconds from the music's start: 1 s reads "0:1" and
        // 61 s reads "1:1".
        Assert.Equal("0:1", Timer.instance.timerText.text);
        Survive(() => Clock() > 73.5);
        Assert.Equal("1:1", Timer.instance.timerText.text);
    }

    [Fact] // 11
    public void OptionPanelPausesTheRoundAndSoundOffIsKept()
    {
        Run("start a1", "wait 13", "option");
        Assert.True(GameManager.instance.OptionMenu.activeSelf);
        Assert.True(Music().paused);
        // The whole printed screen, timer and board included, must not change during 5 s of paused
        // frames.
        string screen = Game.Screen();
        Wait(5);
        Assert.Equal(screen, Game.Screen());

        Run("soundoff", "resume");
        Assert.True(Music().isPlaying);
        Assert.True(Music().mute);
        Assert.False(GameManager.instance.OptionMenu.activeSelf);
        // Mute outlives restart's scene reload; soundon then stores Sound as 0 in PlayerPrefs.
        Run("restart");
        Assert.True(Music().mute);
        Run("option", "soundon");
        Assert.False(Music().mute);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Run("gameexit");
        Assert.True(Engine.quit);
    }

    [Fact] // 12
    public void EscapePausesWithTheExitMenuAndEscapeTwiceQuits()
    {
        // esc opens the exit menu and sets Time.timeScale to 0, which pauses the music; play
        // resumes it.
        Run("start a1", "wait 13", "esc");
        Assert.True(SoundManager.instance.exitMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Music().paused);
        Assert.False(Engine.quit);
        Run("play");
        Assert.False(SoundManager.instance.exitMenu.activeSelf);
        Assert.True(Music().isPlaying);
        Run("wait 1", "esc", "exit");
        Assert.True(Engine.quit);

        Engine.quit = false;
        // Quit is reset by hand here; two esc commands in a row, one frame each, also quit.
        Run("play", "wait 1", "esc", "esc");
        Assert.True(Engine.quit);
    }

    [Fact] // 13
    public void MrClickMovesEveryThreeSecondsAndRemarksEveryThirty()
    {
        Run("start n1", "wait 2.9");
        // Mr. Click makes no move in the first 2.9 s; by 3.1 s one of the seven listed triggers
        // has fired.
        Assert.Null(PerformanceManager.instance.mrClickAnimator.lastTrigger);
        Wait(0.2);
        Assert.Contains(PerformanceManager.instance.mrClickAnimator.lastTrigger, new[] { "leftup", "rightup", "Jump", "mess", "mess2", "Clockwiserot", "CounterClockwise" });
        Survive(() => Line() != "");
        // Survive keeps the round alive while waiting. The first remark appears between 20 and
        // 20.1 s, is gone by 49.9 s, and another follows later.
        Assert.InRange(Clock(), 20, 20.1);
        Assert.StartsWith("randomText", Line());
        Survive(() => Clock() > 49.9);
        Assert.Equal("", Line());
        Survive(() => Line() != "");
        Assert.StartsWith("randomText", Line());
    }

    [Fact] // 14
    public void DialogueShowsItsLinesInTurnAndIsStoppedOrReplaced()
    {
        Run("start n1", "wait 0.1");
        // These triggers were wired by Game.Wire, so each of their lines is the field name
        // followed by 1 or 2.
        DialogueTrigger first = PerformanceManager.instance.randomText1;
        DialogueTrigger second = PerformanceManager.instance.randomText2;
        first.TriggerDialogue();
        Assert.Equal("randomText1 1", Line());
        // The lines advance every 3 s, and the text empties after the last one.
        Wait(3);
        Assert.Equal("randomText1 2", Line());
        Wait(3);
        Assert.Equal("", Line());

        first.TriggerDialogue();
        // Stopping a trigger that is not speaking leaves the current line in place; stopping the
        // speaking one clears both the text and the queue.
        second.StopDialogue();
        Assert.Equal("randomText1 1", Line());
        first.StopDialogue();
        Assert.Equal("", Line());
        Assert.Empty(DialogueManager.instance.sentences);

        first.TriggerDialogue();
        // A second trigger replaces the first at once, and its two lines are over within 6.1 s.
        second.TriggerDialogue();
        Assert.Equal("randomText2 1", Line());
        Wait(6.1);
        Assert.Equal("", Line());
    }
}
