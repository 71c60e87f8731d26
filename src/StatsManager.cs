/*
 * Fills the stats screen once, in Start, by reading saved best scores, streaks, the achievement
 * count and best times from PlayerPrefs and writing them into the assigned TextMeshPro labels.
 * Each digit zero in every shown number is replaced by the letter O before display. Best times are
 * stored as float seconds and turned into hours:minutes:seconds. The normal and survival times
 * take turns using the same hours, minutes and seconds string fields.
 */
using UnityEngine;
using TMPro;

public class StatsManager : MonoBehaviour
{
    [Header("High Score Highscore/time/streak")]
    public TextMeshProUGUI statsH_ScoreText;
    public TextMeshProUGUI statsH_StreakText;
    public TextMeshProUGUI statsH_TimeText;
    public TextMeshProUGUI statsAchievementsText;
    [Header("ASurvival Stats")]
    public TextMeshProUGUI statsSurvivalH_ScoreText;
    public TextMeshProUGUI statsSurvivalH_TimeText;
    public TextMeshProUGUI statsSurvivalH_StreakText;

    /// <summary>
    /// Scratch strings for the time being formatted; after Start they hold only the survival time's
    /// parts.
    /// </summary>
    string hours;
    string minutes;
    string seconds;

    void Start()
    {
        // Sets countkey2 to 1 each time this component starts, before any label is filled.
        PlayerPrefs.SetInt("countkey2", 1);
        statsH_ScoreText.text = "Best Score: " + PlayerPrefs.GetInt("H_Score_Stats").ToString().Replace("0", "O");
        statsH_StreakText.text = "Best Streak: " + PlayerPrefs.GetInt("H_Streak_Stats").ToString().Replace("0", "O");
        statsAchievementsText.text = "Achievements: " + PlayerPrefs.GetInt("achievements").ToString().Replace("0", "O") + "/13";

        statsSurvivalH_ScoreText.text = "Best Score: " + PlayerPrefs.GetInt("H_Score_Survival_Stats").ToString().Replace("0", "O");
        statsSurvivalH_StreakText.text = "Best Streak: " + PlayerPrefs.GetInt("H_Streak_Survival_Stats").ToString().Replace("0", "O");

        // The int cast drops the fraction before dividing, so 3725.5 saved seconds gives 3725 /
        // 3600 = 1, padded to "01"; 100 hours or more print unpadded at full length.
        if ((int)PlayerPrefs.GetFloat("H_Time_Stats") / 3600 < 10)
        {
            hours = "0" + ((int)PlayerPrefs.GetFloat("H_Time_Stats") / 3600).ToString();
        }
        else
        {
            hours = ((int)PlayerPrefs.GetFloat("H_Time_Stats") / 3600).ToString();
        }

        // Whole minutes past the hour: 3725 / 60 = 62, then 62 % 60 = 2, padded to "02".
        if ((int)PlayerPrefs.GetFloat("H_Time_Stats") / 60 % 60 < 10)
        {
            minutes = "0" + ((int)PlayerPrefs.GetFloat("H_Time_Stats") / 60 % 60).ToString();
        }
        else
        {
            minutes = ((int)PlayerPrefs.GetFloat("H_Time_Stats") / 60 % 60).ToString();
        }

        // Float modulo keeps the fraction, so 3725.5 % 60 = 5.5, shown as "05.50" with two
        // decimals; the full label then reads O1:O2:O5.5O.
        if (PlayerPrefs.GetFloat("H_Time_Stats") % 60 < 10)
        {
            seconds = "0" + (PlayerPrefs.GetFloat("H_Time_Stats") % 60).ToString("f2");
        }
        else
        {
            seconds = (PlayerPrefs.GetFloat("H_Time_Stats") % 60).ToString("f2");
        }

        // The parts above are computed even when the key is missing, since GetFloat then returns
        // 0; this check shows a fixed zero string instead.
        if (!PlayerPrefs.HasKey("H_Time_Stats"))
        {
            statsH_TimeText.text = "Best Time: " + "00:00:00:00".Replace("0", "O");
        }
        else
        {
            statsH_TimeText.text = "Best Time: " + hours.Replace("0", "O") + ":" + minutes.Replace("0", "O") + ":" + seconds.Replace("0", "O");
        }




        // This reuses the hours, minutes and seconds fields, so all three must be recomputed
        // before the survival time text is built.
        if ((int)PlayerPrefs.GetFloat("H_Time_Survival_Stats") / 3600 < 10)
        {
            hours = "0" + ((int)PlayerPrefs.GetFloat("H_Time_Survival_Stats") / 3600).ToString();
        }
        else
        {
            hours = ((int)PlayerPrefs.GetFloat("H_Time_Survival_Stats") / 3600).ToString();
        }

        if ((int)PlayerPrefs.GetFloat("H_Time_Survival_Stats") / 60 % 60 < 10)
        {
            minutes = "0" + ((int)PlayerPrefs.GetFloat("H_Time_Survival_Stats") / 60 % 60).ToString();
        }
        else
        {
            minutes = ((int)PlayerPrefs.GetFloat("H_Time_Survival_Stats") / 60 % 60).ToString();
        }

        if (PlayerPrefs.GetFloat("H_Time_Survival_Stats") % 60 < 10)
        {
            seconds = "0" + (PlayerPrefs.GetFloat("H_Time_Survival_Stats") % 60).ToString("f2");
        }
        else
        {
            seconds = (PlayerPrefs.GetFloat("H_Time_Survival_Stats") % 60).ToString("f2");
        }

        // Same missing-key fallback as for the normal best time.
        if (!PlayerPrefs.HasKey("H_Time_Survival_Stats"))
        {
            statsSurvivalH_TimeText.text = "Best Time: " + "00:00:00:00".Replace("0", "O");
        }
        else
        {
            statsSurvivalH_TimeText.text = "Best Time: " + hours.Replace("0", "O") + ":" + minutes.Replace("0", "O") + ":" + seconds.Replace("0", "O");
        }
    }
}
