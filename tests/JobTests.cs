/*
 * Plays the example game end to end, one test for each job, by launching it through Play with
 * command lines and assertion actions mixed in the same list. The Steps reader in GameTest runs
 * each action just before the next command line is read, so an assertion sees the state left by
 * all the commands before it and none after it. Save writes the prefs file before a launch. Tests
 * that call Play twice show what the first launch left in that same file. Clock, Taps and Until
 * keep a running clock time, so the tap times written here are the times the game sees.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, played through the scenes as the example builds them.
/// </summary>
public class JobTests : GameTest
{
    /// <summary>
    /// The first launch has no saved prefs, so it runs Intro and then Tutorial. The second launch,
    /// after the skip, goes straight on to the menu.
    /// </summary>
    [Fact]
    public void LaunchFadesToTheTutorialAndLaterLaunchesGoToTheMenu()
    {
        // The action runs after the 5.9 s wait and before "wait 0.2" is read, so Intro is checked
        // just before the 6 s mark and Tutorial just after it.
        Play("wait 5.9", () => Assert.Equal("Intro", Engine.scene),
            "wait 0.2", () => Assert.Equal("Tutorial", Engine.scene),
            "click ChronometerManager.onClickSkip; wait 1.1");
        // Both log lines are checked in this launch's output, which reaches this point only by the
        // skip path.
        Assert.Contains("ad: banner defaultBanner removed", output);
        Assert.Contains("device: keep the screen awake", output);
        Assert.Equal("Menu", Engine.scene);

        // Play swaps in a fresh StringWriter, so output from here on holds only this second
        // launch's log.
        Play(ToMenu);
        Assert.Contains("scene Tutorial loaded", output);
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void TutorialArrowWalksTheInstructionsAndTheLastWaitsForTheFirstTap()
    {
        // The same click is repeated, and each action checks which instruction and which boxes one
        // more click has brought up.
        string arrow = "click ChronometerManager.onClickNextInstruction";
        Play("wait 6.1", () => Assert.Equal("This is a quick tutorial of the game! Tap the arrow to continue.", Text("InstructionsText")),
            arrow, () =>
            {
                Assert.Equal("The objective of the game is to tap the screen at the specified time.", Text("InstructionsText"));
                Assert.True(Shown("frozenClockBox"));
                Assert.False(Shown("TutorialTitle"));
            },
            arrow, () =>
            {
                Assert.Equal("The margin of error is specified above the tap time.", Text("InstructionsText"));
                Assert.False(Shown("frozenClockBox"));
                Assert.True(Shown("toleranceBox"));
            },
            arrow, () =>
            {
                Assert.Equal("The difference between your tap and the tap time is specified below the tap time.", Text("InstructionsText"));
                Assert.False(Shown("toleranceBox"));
                Assert.True(Shown("differenceBox"));
            },
            arrow, () =>
            {
                // After the fourth click, every earlier tutorial element is hidden and only
                // LastInstrution is shown.
                Assert.False(Shown("differenceBox") || Shown("instructions") || Shown("arrow") || Shown("tapButton"));
                Assert.True(Shown("LastInstrution"));
            },
            "wait 1", () => Assert.True(Shown("LastInstrution")),
            "tap");
        // The one-second wait showed that LastInstrution stays up on its own, so it is the tap
        // that hides it.
        Assert.False(Shown("LastInstrution"));
    }

    [Fact]
    public void TutorialPlayJudgesTapsEndsAtTwentySecondsAndLeadsToTheMenu()
    {
        string ended = "The tutorial has ended! Tap the skip button to go to the game or the restart button to do the tutorial again!";
        // Clock("wait 6.1") gives "wait 6.1; tap" and sets now to 0.02. Taps(10) then gives "wait
        // 9.98; tap; " and leaves now at 10.02. The arguments are evaluated left to right, so
        // Taps(13) gives "wait 2.98". The later "wait 7.1" brings the clock to about 20.12, past
        // the 20 s end.
        Play(Clock("wait 6.1") + "; " + Taps(10), () => Assert.Equal("You hit it!", Text("otherInstructionsText")),
            Taps(13), () => Assert.Equal("You missed it!", Text("otherInstructionsText")),
            "wait 7.1", () =>
            {
                Assert.Equal(ended, Text("InstructionsText"));
                Assert.True(Shown("restart") && Shown("tapButton"));
            },
            "click ChronometerManager.onClickRestartTutorial", () =>
            {
                // Slicing from the last "scene" leaves only the newest scene line, so the check
                // sees the restart's own reload.
                Assert.Contains("scene Tutorial loaded", output[output.LastIndexOf("scene")..]);
            },
            Clock("wait 0.1") + "; " + Taps(1, 2, 3));
        // Clock resets now to 0.02 for the restarted tutorial. Taps at 1, 2 and 3 s lead to the
        // out-of-lives text, and a tutorial that ends this way still leaves the tutorial pref at
        // 0.
        Assert.Equal("You are out of lives! Tap the skip button to go to the game or the restart button to do the tutorial again!", Text("InstructionsText"));
        Assert.Equal(0, PlayerPrefs.GetInt("tutorial"));

        // With the tutorial pref still 0, this launch goes through Intro and Tutorial again. The
        // skip is what stores 1.
        Play("wait 6.1; click ChronometerManager.onClickSkip; wait 1.1");
        Assert.Equal("Menu", Engine.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
    }

    [Fact]
    public void MenuShowsBestScoresAndItsPanels()
    {
        // ShowRateUs is seeded at 10 so the rate panel shows at once. The scores 100 and 205 show
        // how best scores are written.
        Save(("tutorial", 1), ("H_Score_Stats", 100), ("H_Score_Survival_Stats", 205), ("ShowRateUs", 10));
        Play(ToMenu, () =>
            {
                // The expected texts use the letter O for each zero: 100 shows as "1OO" and 205 as
                // "2O5".
                Assert.Equal("Best: 1OO", Text("gameOverH_ScoreText"));
                Assert.Equal("Best: 2O5", Text("gameOverH_ScoreSurvivalText"));
                Assert.True(Shown("RatePanel"));
                // Showing the rate panel resets the ShowRateUs counter to 0.
                Assert.Equal(0, PlayerPrefs.GetInt("ShowRateUs"));
                Assert.False(Shown("definitionsMenu") || Shown("rewardsPanel") || Shown("StarPanel"));
            },
            "click ManagerButtons.onClickRate", () => Assert.StartsWith("market://details?id=", Application.openedURL),
            "click ManagerButtons.onClickStarExit", () => Assert.False(Shown("RatePanel")),
            "click ManagerButtons.onClickRate", () => Assert.Contains("can't click ManagerButtons.onClickRate", output),
            "click ManagerButtons.onClickStar", () => Assert.True(Shown("StarPanel")),
            "click ManagerButtons.onClickRewards", () => Assert.True(Shown("rewardsPanel")),
            "click ManagerButtons.onClickRewards", () => Assert.False(Shown("rewardsPanel")),
            "click ManagerButtons.onClickButtonDefinitions", () =>
            {
                // The settings menu opens with the On buttons shown and the Off buttons hidden,
                // because SoundOn and MusicOn are unset.
                Assert.True(Shown("definitionsMenu") && Shown("button_SoundOn") && Shown("button_MusicOn"));
                Assert.False(Shown("button_SoundOff") || Shown("button_MusicOff"));
            },
            "click ManagerButtons.onClickSoundOn; click ManagerButtons.onClickMusicOn", () =>
            {
                // Clicking the On buttons stores 1 under both keys and swaps each pair, so only
                // the Off buttons can be clicked next.
                Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
                Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
                Assert.True(Shown("button_SoundOff") && Shown("button_MusicOff"));
                Assert.False(Shown("button_SoundOn") || Shown("button_MusicOn"));
            },
            "click ManagerButtons.onClickSoundOff; click ManagerButtons.onClickMusicOff", () =>
            {
                // The Off buttons store 0 again. The last click closes the settings menu.
                Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));
                Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
            },
            "click ManagerButtons.onClickButtonDefinitions");
        Assert.False(Shown("definitionsMenu"));
    }

    [Fact]
    public void MenuPanelsSlideByButtonAndBySwipe()
    {
        Save(("tutorial", 1));
        Play(ToMenu, "click ManagerButtons.onClickTransitionButtonClassic", () =>
            {
                // The Animator state names show which way each panel slid.
                Assert.Equal("MenuToLeft", Object("MenuPanel").GetComponent<Animator>().state);
                Assert.Equal("MenuSurvivalPanelToTheLeft", Object("SurvivalPanel").GetComponent<Animator>().state);
            },
            "click ManagerButtons.onClickTransitionButtonSurvival");
        // The survival button slides the menu back to the right. The survival panel gets its own
        // "Clicked" state, not a state that mirrors the left slide.
        Assert.Equal("MenuToRight", Object("MenuPanel").GetComponent<Animator>().state);
        Assert.Equal("MenuSurvivalPanelToTheLeftClicked", Object("SurvivalPanel").GetComponent<Animator>().state);

        // Each swipe is followed by one 0.02 s frame, because pointer presses and releases reach
        // Input only in the next frame.
        Play(ToMenu, "swipe left; wait 0.02", () => Assert.Equal("MenuToLeft", Object("MenuPanel").GetComponent<Animator>().state),
            "swipe right; wait 0.02");
        Assert.Equal("MenuToRight", Object("MenuPanel").GetComponent<Animator>().state);
        Assert.Equal("MenuSurvivalPanelToTheLeftClicked", Object("SurvivalPanel").GetComponent<Animator>().state);
    }

    [Fact]
    public void ClassicPlayScoresHitsCostsLivesAndEndsInGameOver()
    {
        Save(("tutorial", 1));
        // Classic() leaves now at 0.02. Taps(10) waits 9.98 and lands on the first target, scoring
        // 11 with a +10 bonus.
        Play(Classic(), () => Assert.Equal(1, PlayerPrefs.GetInt("comecou")),
            Taps(10), () =>
            {
                Assert.Equal("11", Text("scoreText"));
                Assert.Equal("FadeDifferenceImageGold", Object("imageDifference").GetComponent<Animator>().state);
                Assert.Equal("+10", Text("bonusText"));
            },
            Taps(20.04), () =>
            {
                // Taps(20.04) waits 10.02. The tap is 0.04 late, inside the ±0.1 tolerance, so it
                // counts as a second hit: the score is 13 and the streak is 2.
                Assert.Equal("13", Text("scoreText"));
                Assert.Equal("2", Text("streakText"));
                Assert.Equal("+0.04", Text("differenceText"));
            },
            Taps(30.5), () =>
            {
                // Taps(30.5) waits 10.46. A 0.50 difference is outside ±0.1, so the streak goes
                // back to 0, the best streak keeps 2, one life is lost and the frozen clock moves
                // on to 40.
                Assert.Equal("0", Text("streakText"));
                Assert.Equal("2", Text("H_StreakText"));
                Assert.Equal("+0.50", Text("differenceText"));
                Assert.Equal("±0.1", Text("toleranceText"));
                Assert.Equal("OO:OO:4O.OO", Text("frozenClockText"));
                Assert.Equal(2, Get<Chronometer>().lives);
                Assert.False(Object("ThreeLivesImage").GetComponent<UnityEngine.UI.Image>().enabled);
                Assert.True(Object("OneLifeImage").GetComponent<UnityEngine.UI.Image>().enabled);
            },
            Until(42), () =>
            {
                // Until(42) waits 42 − 30.52 = 11.48 with no tap near the 40 s target, and lives
                // read 1. The life images swap to match.
                Assert.Equal(1, Get<Chronometer>().lives);
                Assert.False(Object("OneLifeImage").GetComponent<UnityEngine.UI.Image>().enabled);
                Assert.True(Object("TwoLivesImage").GetComponent<UnityEngine.UI.Image>().enabled);
            },
            Taps(43) + "wait 0.4", () => Assert.Equal("Chronometer", Engine.scene),
            "wait 0.2");
        // Taps(43) waits 0.98 and taps. The scene is still Chronometer 0.4 s later and is GameOver
        // 0.2 s after that.
        Assert.Equal("GameOver", Engine.scene);
        Assert.Equal(13, PlayerPrefs.GetInt("H_Score"));
        Assert.Equal(13, PlayerPrefs.GetInt("H_Score_Stats"));
        Assert.Equal(2, PlayerPrefs.GetInt("H_Streak_Stats"));
        // The saved run time is checked as a range around 43.5, because the last tap came at 43 s.
        Assert.InRange(PlayerPrefs.GetFloat("H_Time_Stats"), 43.4f, 43.6f);
    }

    [Fact]
    public void SurvivalHasOneLifeAndKeepsItsOwnRecords()
    {
        // The classic best of 50 is seeded to show that a survival game over leaves it alone.
        Save(("tutorial", 1), ("H_Score_Stats", 50));
        Play(Survival() + "; " + Taps(10), () => Assert.Equal(1, Get<Chronometer>().lives),
            Taps(11), "wait 0.6");
        // Survival starts with one life, so the tap at 11, between the 10 and 20 s targets, ends
        // the run.
        Assert.Equal("GameOver", Engine.scene);
        Assert.Equal(11, PlayerPrefs.GetInt("H_Score_Survival_Stats"));
        Assert.Equal(1, PlayerPrefs.GetInt("H_Streak_Survival_Stats"));
        Assert.Equal(50, PlayerPrefs.GetInt("H_Score_Stats"));
        Assert.Equal("11", Text("gameOverScoreText"));
        Assert.Equal("Streak", Text("gameOverH_StreakBoxText"));
    }

    [Fact]
    public void ClassicRunAnsweringEveryTargetEndsAtNineHundredSeconds()
    {
        Save(("tutorial", 1));
        Play(Classic(), Taps(EveryTarget()), "wait 0.3",
            () => Assert.Equal("Chronometer", Engine.scene), "wait 0.4");
        // Every target is tapped on time. That is 6 targets from 10 to 60, 12 from 65 to 120 and
        // 390 from 122 to 900, which is 408 in all and matches the saved streak.
        Assert.Equal("EndGame", Engine.scene);
        Assert.Equal(900f, PlayerPrefs.GetFloat("H_Time_Stats"));
        Assert.Equal(408, PlayerPrefs.GetInt("H_Streak"));
        Assert.Equal(1, PlayerPrefs.GetInt("newrecord"));
        Assert.Equal("You´ve reached the end of the Classic game mode!", Text("ClassicSurvivalText"));
    }

    [Fact]
    public void PauseStopsTheClockAndItsMenuResumesRestartsOrLeaves()
    {
        Save(("tutorial", 1));
        // Time.time is captured when the pause button is clicked, so the later checks can compare
        // against it.
        double paused = 0;
        Play(Classic(), "wait 2", () => Assert.Equal("playing", Object("MusicGame").GetComponent<AudioSource>().state),
            "click ChronometerManager.onClickButton_Definitions", () => { paused = Time.time; },
            "wait 3; tap", () =>
            {
                // Three seconds and a tap later the clock has not moved. GameObject.Find returns
                // only active objects, so a null result means the tap button is hidden or gone.
                Assert.Equal(paused, Time.time);
                Assert.True(Shown("pauseMenu"));
                Assert.Null(GameObject.Find("ChronometerButton"));
                Assert.Equal("paused", Object("MusicGame").GetComponent<AudioSource>().state);
            },
            "click ChronometerManager.onClickResume; wait 0.04", () =>
            {
                // After resuming, 0.04 s of waiting moves the clock by between 0.02 and 0.1 s.
                Assert.InRange(Time.time, paused + 0.02, paused + 0.1);
                Assert.False(Shown("pauseMenu"));
                Assert.Equal("playing", Object("MusicGame").GetComponent<AudioSource>().state);
            },
            "click ChronometerManager.onClickButtonDefinitions; click ChronometerManager.onClickSoundOn", () =>
            {
                Assert.True(Shown("definitionsMenu"));
                // In this menu, the onClickSoundOn click leaves the hit sound's volume at 0, and
                // the next check shows the same for onClickMusicOn and the music.
                Assert.Equal(0f, Object("HitSourceClick").GetComponent<AudioSource>().volume);
            },
            "click ChronometerManager.onClickMusicOn", () => Assert.Equal(0f, Object("MusicGame").GetComponent<AudioSource>().volume),
            "click ChronometerManager.onClickButton_Definitions; click ChronometerManager.onClickRestart; wait 0.04", () =>
            {
                // Splitting on the load line and subtracting one counts its occurrences. Two means
                // the first start plus the restart.
                Assert.Equal(2, output.Split("scene Chronometer loaded").Length - 1);
                Assert.Equal(0, PlayerPrefs.GetInt("comecou"));
            },
            "click ChronometerManager.onClickButton_Definitions; click ChronometerManager.onClickMenu; wait 1.1");
        Assert.Equal("Menu", Engine.scene);
        // Leaving for the menu from the pause menu puts the time scale back to 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HiddenSoundPlaysItsPictureWhileTheGameStandsStill()
    {
        Save(("tutorial", 1));
        // The tap at 6 s stores ee_1 and starts the hidden sound with its picture.
        Play(Classic() + "; " + Taps(6), () =>
            {
                Assert.Equal(1, PlayerPrefs.GetInt("ee_1"));
                Assert.Equal("playing", Object("EESource").GetComponent<AudioSource>().state);
                Assert.Equal("TiImage", Object("tiImage").GetComponent<Animator>().state);
                Assert.False(Shown("tiImageFixed"));
            },
            "wait 0.5", () =>
            {
                // Half a second on, the time scale is 0 and the tap button is not active.
                Assert.Equal(0, Time.timeScale);
                Assert.Null(GameObject.Find("ChronometerButton"));
            },
            // The clock lost the 0.98 s that the picture played.
            "wait 0.5; wait 3.96; tap", () =>
            {
                // The taps came at 6.02 real seconds plus 4.96 s of waits, which is 10.98. Less
                // the 0.98 s lost, the tap lands at clock 10.00 on the first target, so the score
                // is 11.
                Assert.Equal(1, Time.timeScale);
                Assert.Equal("11", Text("scoreText"));
                Assert.Equal(1, PlayerPrefs.GetInt("tiImageFixed"));
            },
            "click ChronometerManager.onClickButton_Definitions; click ChronometerManager.onClickRestart; wait 0.1");
        // After the restart, the stored tiImageFixed flag shows its picture, while the other
        // picture stays hidden.
        Assert.True(Shown("tiImageFixed"));
        Assert.False(Shown("meImageFixed"));
    }

    [Fact]
    public void GameOverScreenShowsTheRunAndItsPopUpsOnce()
    {
        // SoundOn 0 is seeded so the game-over sounds' volumes can be compared.
        Save(("tutorial", 1), ("SoundOn", 0));
        // The best streak is set to 15 before any tap, so the game over shows 15 and not this
        // run's streak.
        Play(Classic(), () => { Get<Chronometer>().h_streak = 15; }, Taps(10, 11, 12, 14), "wait 0.6", () =>
            {
                Assert.Contains("ad: interstitial shown", output);
                Assert.False(admob.Admob.Instance().isInterstitialReady());
                // The first game over shows the interstitial ad and all three pop-ups. After that
                // the ad reports not ready.
                Assert.True(Shown("newRecord") && Shown("NewAchievement") && Shown("NewBackground"));
                Assert.Equal(0.7f, Object("GameOverNewRecordSourceClick").GetComponent<AudioSource>().volume);
                Assert.Equal(0f, Object("GameOverSourceClick").GetComponent<AudioSource>().volume);
                Assert.Equal("11", Text("gameOverScoreText"));
                Assert.Equal("15", Text("gameOverH_StreakText"));
                Assert.Equal("Best Streak", Text("gameOverH_StreakBoxText"));
                Assert.Equal("11", Text("gameOverH_ScoreText"));
                Assert.StartsWith("OO:OO:14.", Text("gameOverTimeText"));
            },
            "click GameOverManager.onClickOk; click GameOverManager.onClickOkBackground", () =>
                Assert.False(Shown("NewAchievement") || Shown("NewBackground")),
            Clock("click GameOverManager.onPressRestart; wait 0.1") + "; " + Taps(1, 2, 3), "wait 0.6", () =>
            {
                Assert.Equal("GameOver", Engine.scene);
                // The second game over, on a restart with no new best, shows none of the pop-ups
                // and plays the other click source at 0.65.
                Assert.False(Shown("newRecord") || Shown("NewAchievement") || Shown("NewBackground"));
                Assert.Equal(0.65f, Object("GameOverSourceClick").GetComponent<AudioSource>().volume);
                Assert.Equal("11", Text("gameOverH_ScoreText"));
            },
            "click GameOverManager.onPressMenu; wait 1.1");
        Assert.Equal("Menu", Engine.scene);
        AdManager.Instance.showInstersticial();
        // One more showInstersticial call from the menu makes the interstitial report ready again.
        Assert.True(admob.Admob.Instance().isInterstitialReady());
    }

    [Fact]
    public void SurvivalCompletionShowsItsEndTextAndReturnsToTheMenu()
    {
        Save(("tutorial", 1));
        Play(Survival(), Taps(EveryTarget()), "wait 0.8", () =>
            {
                Assert.Equal("You´ve reached the end of the Survival game mode!", Text("ClassicSurvivalText"));
                // The survival end screen has no banners up, and the saved survival time is the
                // full 900 s.
                Assert.Empty(admob.Admob.Instance().banners);
                Assert.Equal(900f, PlayerPrefs.GetFloat("H_Time_Survival_Stats"));
            },
            "click EndGameScript.onClickEndGame; wait 1.1");
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void StatsShowBothModesAndTheAchievementCount()
    {
        Save(("tutorial", 1), ("H_Score_Stats", 120), ("H_Streak_Stats", 15), ("H_Time_Stats", 3725.5f),
            ("H_Score_Survival_Stats", 30), ("H_Streak_Survival_Stats", 3), ("achievements", 3));
        Play(ToMenu, "click ManagerButtons.onClickStats; wait 1.1", () =>
            {
                Assert.Equal("Best Score: 12O", Text("statsH_ScoreText"));
                Assert.Equal("Best Streak: 15", Text("statsH_StreakText"));
                // 3725.5 s is 3600 + 120 + 5.5, that is 1 h, 2 min and 5.5 s, written with O for
                // zero.
                Assert.Equal("Best Time: O1:O2:O5.5O", Text("statsH_TimeText"));
                Assert.Equal("Achievements: 3/13", Text("statsAchievementsText"));
                Assert.Equal("Best Score: 3O", Text("statsSurvivalH_ScoreText"));
                Assert.Equal("Best Streak: 3", Text("statsSurvivalH_StreakText"));
                // No survival time is saved, so the survival best time shows all Os in four
                // groups.
                Assert.Equal("Best Time: OO:OO:OO:OO", Text("statsSurvivalH_TimeText"));
            },
            "click ReturnButton.onClick; wait 1.1");
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void AchievementsTickOnlyWhatWasEarned()
    {
        // Two earned flags are seeded. Only their ticks should show among the 13 achievements.
        Save(("tutorial", 1), ("H_StreakAchievements1", 1), ("H_timeAchievements5", 1));
        Play(ToMenu, "click ManagerButtons.onClickAchievementsScene; wait 1.1", () =>
            {
                Assert.True(Shown("streak15Correct") && Shown("time360Correct"));
                string[] others = { "streak30Correct", "streak45Correct", "score300Correct", "score600Correct", "score1000Correct",
                    "score1500Correct", "score2000Correct", "time120Correct", "time180Correct", "time240Correct", "time300Correct" };
                // The eleven other ticks are each checked hidden, one by one.
                Assert.All(others, name => Assert.False(Shown(name)));
            },
            "click ReturnButtonAchievements.onClick; wait 1.1");
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void CreditsReturnToTheMenu()
    {
        Save(("tutorial", 1));
        Play(ToMenu, "click ManagerButtons.onClickCredits; wait 1.1", () => Assert.Equal("Credits", Engine.scene),
            "click ReturnButtonCredits.onClick; wait 1.1");
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void ThemesAreLockedUntilEarnedAndFollowTheChoice()
    {
        // The earned streak flag unlocks red only. The other colours keep their locks.
        Save(("tutorial", 1), ("H_StreakAchievements1", 1));
        Play(ToMenu, () =>
            {
                Assert.False(Shown("colorRedLock"));
                Assert.True(Shown("colorYellowLock") && Shown("colorGreenLock") && Shown("colorBlueLock"));
            },
            "click RewardsUnlockedAndChosen.onClickRed", () => Assert.False(PlayerPrefs.HasKey("Reward")),
            "click ManagerButtons.onClickRewards; click RewardsUnlockedAndChosen.onClickYellow", () =>
            {
                // With the rewards panel open, the yellow click is refused because its blank
                // button is not shown, and no choice is stored.
                Assert.Contains("can't click RewardsUnlockedAndChosen.onClickYellow: colorYellowBlank not shown", output);
                Assert.False(PlayerPrefs.HasKey("Reward"));
            },
            "click RewardsUnlockedAndChosen.onClickRed", () =>
            {
                // Choosing red stores 2 and switches the background and buttons. The later checks
                // show the choice carried into Stats and into the game.
                Assert.Equal(2, PlayerPrefs.GetInt("Reward"));
                Assert.True(Shown("colorRedChosen") && Shown("RedBackground") && Shown("playClassicRed") && Shown("leftButtonRed"));
                Assert.False(Shown("colorPurpleChosen") || Shown("purpleBackground") || Shown("playClassicPurple") || Shown("rightButtonPurple"));
            },
            "click ManagerButtons.onClickStats; wait 1.1", () => Assert.True(Shown("RedBackground") && !Shown("purpleBackground")),
            "click ReturnButton.onClick; wait 1.1; click ManagerButtons.onClickPlayClassic; wait 1.1");
        Assert.True(Shown("RedBoxes") && !Shown("purpleBoxes"));
    }

    [Fact]
    public void IntroMusicPlaysOnTheMenuAndTheGameMusicFromTheFirstTap()
    {
        Save(("tutorial", 1));
        Play(ToMenu, () =>
            {
                Assert.Equal("playing", Object("IntroMusic").GetComponent<AudioSource>().state);
                Assert.Equal(0.5f, Object("IntroMusic").GetComponent<AudioSource>().volume);
                // countkey starts at 0 and counts one return to the menu from Stats.
                Assert.Equal(0, PlayerPrefs.GetInt("countkey"));
            },
            "click ManagerButtons.onClickStats; wait 1.1; click ReturnButton.onClick; wait 1.1", () =>
            {
                Assert.Equal("Menu", Engine.scene);
                Assert.Equal(1, PlayerPrefs.GetInt("countkey"));
            },
            "click ManagerButtons.onClickButtonDefinitions; click ManagerButtons.onClickMusicOn", () =>
                Assert.Equal(0f, Object("IntroMusic").GetComponent<AudioSource>().volume),
            "click ManagerButtons.onClickMusicOff; click ManagerButtons.onClickPlayClassic; wait 1.1", () =>
            {
                // The game music stays stopped after the scene loads. The final tap starts it at
                // 0.5 volume.
                Assert.Equal(0f, Object("IntroMusic").GetComponent<AudioSource>().volume);
                Assert.Equal("stopped", Object("MusicGame").GetComponent<AudioSource>().state);
            },
            "tap");
        Assert.Equal("playing", Object("MusicGame").GetComponent<AudioSource>().state);
        Assert.Equal(0.5f, Object("MusicGame").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void BannerShowsOnTheMenuAndTheTutorialRemovesIt()
    {
        Save(("tutorial", 1));
        Play(ToMenu, () => Assert.Equal(new[] { "defaultBanner" }, admob.Admob.Instance().banners),
            "click ManagerButtons.onClickTutorial; wait 1.1", () =>
            {
                Assert.Equal("Tutorial", Engine.scene);
                // Opening the tutorial removes the banner, and skipping back to the menu shows it
                // again.
                Assert.Empty(admob.Admob.Instance().banners);
            },
            "click ChronometerManager.onClickSkip; wait 1.1");
        Assert.Equal(new[] { "defaultBanner" }, admob.Admob.Instance().banners);
    }

    [Fact]
    public void DeleteAllKeysWipesEverySavedValue()
    {
        Save(("tutorial", 1), ("H_Score_Stats", 100), ("H_Time_Stats", 60f));
        // The script is added by name, and one 0.02 s frame gives it time to run.
        Play(ToMenu, "add DeleteAllKeys; wait 0.02");
        Assert.False(PlayerPrefs.HasKey("tutorial") || PlayerPrefs.HasKey("H_Score_Stats") || PlayerPrefs.HasKey("H_Time_Stats"));

        Play("prefs");
        // The second launch's prefs listing no longer names the key, so the wipe lasted into the
        // next launch.
        Assert.DoesNotContain("H_Score_Stats", output);
    }

    [Fact]
    public void Benchmark03MakesItsLabelsOfEitherKind()
    {
        // With default settings, three TextMeshPro labels each read "@" at size 96, centred.
        Play("add TMPro.Examples.Benchmark03 NumberOfNPC=3; wait 0.02");
        TextMeshPro[] labels = Engine.objects.Select(o => o.GetComponent<TextMeshPro>()).Where(t => t != null).ToArray();
        Assert.Equal(3, labels.Length);
        Assert.All(labels, label => Assert.Equal(("@", 96f, TextAlignmentOptions.Center), (label.text, label.fontSize, label.alignment)));

        // SpawnType=1 makes TextMesh labels. Adding a TextMesh also adds a Renderer, so the
        // material check can find one.
        Play("add TMPro.Examples.Benchmark03 SpawnType=1 NumberOfNPC=2; wait 0.02");
        Font font = Get<TMPro.Examples.Benchmark03>().TheFont;
        TextMesh[] meshes = Engine.objects.Select(o => o.GetComponent<TextMesh>()).Where(t => t != null).ToArray();
        Assert.Equal(2, meshes.Length);
        Assert.All(meshes, mesh => Assert.Equal(("@", font, font.material), (mesh.text, mesh.font, mesh.GetComponent<Renderer>().sharedMaterial)));
    }

    [Fact]
    public void ShowBannerAdsShowsTheBannerAndReturnButtonRewardsLoadsTheMenu()
    {
        // The banner script is added after the 6.1 s launch, and the rewards return button then
        // loads the menu.
        Play("wait 6.1; add ShowBannerAds; wait 0.02", () => Assert.Equal(new[] { "defaultBanner" }, admob.Admob.Instance().banners),
            "add ReturnButtonRewards; click ReturnButtonRewards.onClick");
        Assert.Equal("Menu", Engine.scene);
    }
}
