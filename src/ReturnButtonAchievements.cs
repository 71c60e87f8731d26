/*
 * Lists achievement marks. Start sets countkey2 to 1 and hides each of the thirteen marks whose
 * PlayerPrefs key is not 1, and onClick raises clickedReturn as ReturnButton does. Marks are only
 * ever hidden, so each one must be active in the scene to appear once earned.
 */
using UnityEngine;

public class ReturnButtonAchievements : MonoBehaviour
{




    /// <summary>
    /// Marks pair with keys in field order: streak15, 30 and 45 use H_StreakAchievements1 to 3,
    /// score300 to 2000 use H_ScoreAchievements1 to 5, and time120 to 360 use H_timeAchievements1
    /// to 5.
    /// </summary>
    public GameObject streak15Correct;
    public GameObject streak30Correct;
    public GameObject streak45Correct;
    
    public GameObject score300Correct;
    public GameObject score600Correct;
    public GameObject score1000Correct;
    public GameObject score1500Correct;
    public GameObject score2000Correct;

    public GameObject time120Correct;
    public GameObject time180Correct;
    public GameObject time240Correct;
    public GameObject time300Correct;
    public GameObject time360Correct;
   
    



    public void onClick()
    {
        PlayerPrefs.SetInt("clickedReturn", 1);
    }



    // Start is called before the first frame update
    void Start()
    {

        PlayerPrefs.SetInt("countkey2", 1);

        


        // A missing key reads 0, so on a fresh install every mark is hidden.
        if (PlayerPrefs.GetInt("H_StreakAchievements1") != 1)
        {
            streak15Correct.SetActive(false);
        }

        if (PlayerPrefs.GetInt("H_StreakAchievements2") != 1)
        {
            streak30Correct.SetActive(false);
        }

        if (PlayerPrefs.GetInt("H_StreakAchievements3") != 1)
        {
            streak45Correct.SetActive(false);
        }

        if (PlayerPrefs.GetInt("H_ScoreAchievements1") != 1)
        {
            score300Correct.SetActive(false);
        }

        if (PlayerPrefs.GetInt("H_ScoreAchievements2") != 1)
        {
            score600Correct.SetActive(false);
        }

        if (PlayerPrefs.GetInt("H_ScoreAchievements3") != 1)
        {
            score1000Correct.SetActive(false);
        }

        if (PlayerPrefs.GetInt("H_ScoreAchievements4") != 1)
        {
            score1500Correct.SetActive(false);
        }

        if (PlayerPrefs.GetInt("H_ScoreAchievements5") != 1)
        {
            score2000Correct.SetActive(false);
        }

        // The time keys start with a lowercase t, unlike the streak and score keys.
        if (PlayerPrefs.GetInt("H_timeAchievements1") != 1)
        {
            time120Correct.SetActive(false);
        }

       
        if (PlayerPrefs.GetInt("H_timeAchievements2") != 1)
        {
            time180Correct.SetActive(false);
        }

        if (PlayerPrefs.GetInt("H_timeAchievements3") != 1)
        {
            time240Correct.SetActive(false);
        }

        if (PlayerPrefs.GetInt("H_timeAchievements4") != 1)
        {
            time300Correct.SetActive(false);
        }

        if (PlayerPrefs.GetInt("H_timeAchievements5") != 1)
        {
            time360Correct.SetActive(false);
        }



    }
}
