/*
 * Plays Classic rounds through the GameTest helpers and checks the Chronometer's streak and lives,
 * on-screen texts, PlayerPrefs keys and shown objects. Each test first saves a tutorial value of
 * 1. It then hands Play a chain of setup actions, taps or waits and assertions, run in the order
 * given. GameOver ends a round early with a chosen score and streak, so achievement thresholds can
 * be probed just below and at each step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: target timing, lives, tolerance, achievements and hidden sounds.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void TargetsQuickenAfterFiftyNineAndOneNineteenSecondsAndToleranceNarrowsAfterOneFifty()
    {
        Save(("tutorial", 1));
        Chronometer game = null;
        // Taps up to 65 s all hit. Lives stay 3 until 71.4 s and drop to 2 by 71.6 s, with the
        // streak reset, so an untapped target is charged between those two waits.
        Play(Classic(), () => { game = Get<Chronometer>(); },
            Taps(10, 20, 30, 40, 50, 60, 65), () => Assert.Equal((7, 3, "0.00"), (game.streak, game.lives, Text("differenceText"))),
            Until(71.4), () => Assert.Equal(3, game.lives),
            Until(71.6), () => Assert.Equal((0, 2), (game.streak, game.lives)),
            // A gold tap gives the life back.
            Taps(75), () => Assert.Equal((1, 3), (game.streak, game.lives)),
            Taps(Range(80, 120, 5).Append(122).ToArray()), () => Assert.Equal((11, 3, "±0.1"), (game.streak, game.lives, Text("toleranceText"))),
            Until(124.7), () => Assert.Equal(3, game.lives),
            Until(124.9), () => Assert.Equal((0, 2), (game.streak, game.lives)),
            Taps(Range(126, 150, 2).ToArray()), Until(151), () => Assert.Equal("±0.08", Text("toleranceText")),
            // 0.1 off was a hit until 150 s.
            Taps(152.1), () => Assert.Equal((0, 2, "+0.10"), (game.streak, game.lives, Text("differenceText"))));
    }

    [Fact]
    public void AchievementsAtGameOverCountOnceAndSomeGiveABackground()
    {
        Save(("tutorial", 1));
        // A score of 199 with a streak of 14 earns nothing. The next call's 200 and 15 add one
        // achievement each, which takes the count from 0 to 2.
        GameOver(199, 14);
        Assert.Equal(0, PlayerPrefs.GetInt("achievements"));
        Assert.False(Shown("NewAchievement") || Shown("NewBackground"));

        GameOver(200, 15);
        Assert.Equal(2, PlayerPrefs.GetInt("achievements"));
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("H_ScoreAchievements1"), PlayerPrefs.GetInt("H_StreakAchievements1")));
        Assert.True(Shown("NewAchievement") && Shown("NewBackground"));

        GameOver(499, 30);
        Assert.Equal(3, PlayerPrefs.GetInt("achievements"));
        Assert.True(Shown("NewAchievement") && !Shown("NewBackground"));

        GameOver(500, 30);
        Assert.Equal(4, PlayerPrefs.GetInt("achievements"));
        Assert.True(Shown("NewBackground"));

        // The absent fourth score key and third streak key show that neither 1499 nor 44 reaches
        // the next tier.
        GameOver(1499, 44);
        Assert.Equal(5, PlayerPrefs.GetInt("achievements"));
        Assert.False(PlayerPrefs.HasKey("H_ScoreAchievements4") || PlayerPrefs.HasKey("H_StreakAchievements3"));

        // A thousand lives keep the round alive past 120 s. Setting lives to 0 then ends it, which
        // earns only the first time achievement.
        Play(Classic(), () => { Get<Chronometer>().lives = 1000; }, Until(120.2), () => { Get<Chronometer>().lives = 0; }, "wait 0.6");
        Assert.Equal(6, PlayerPrefs.GetInt("achievements"));
        Assert.Equal(1, PlayerPrefs.GetInt("H_timeAchievements1"));
        Assert.False(PlayerPrefs.HasKey("H_timeAchievements2"));
        Assert.True(Shown("NewAchievement") && !Shown("NewBackground"));
    }

    /// <summary>
    /// Setting lives to 0 and waiting 0.6 s must reach the GameOver scene, where the forced score
    /// and streak are scored.
    /// </summary>
    void GameOver(int score, int streak)
    {
        Play(Classic(), () =>
        {
            Chronometer game = Get<Chronometer>();
            game.score = score;
            game.h_streak = streak;
            game.lives = 0;
        }, "wait 0.6");
        Assert.Equal("GameOver", Engine.scene);
    }

    [Fact]
    public void HiddenSoundsUnlockOnceAndOnlyNearTheirSecond()
    {
        Save(("tutorial", 1), ("ee_1", 1), ("tiImage", 1), ("tiImageFixed", 1));
        Chronometer game = null;
        Play(Classic(), () => { game = Get<Chronometer>(); },
            Taps(6), () =>
            {
                // The early tap at 6 s costs a life and leaves the time scale at 1.
                Assert.Equal((1, 2), (Time.timeScale, game.lives));
                Assert.Null(Object("tiImage").GetComponent<Animator>().state);
            },
            // That tap used up the pending target; the wide window holds only while one is pending.
            Taps(13.3), () => Assert.Equal((1, 0, 1), (game.lives, PlayerPrefs.GetInt("ee_3"), Time.timeScale)),
            Taps(17.6));
        Assert.Equal((1, 1), (game.lives, PlayerPrefs.GetInt("ee_4")));
        Assert.Equal("CherImage", Object("cherImage").GetComponent<Animator>().state);
    }
}
