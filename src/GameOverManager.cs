/*
 * Builds the game-over screen from values stored in PlayerPrefs. Awake shows an interstitial and
 * sets the volumes of two audio sources from SoundOn and newrecord, and Start plays both, so the
 * volumes decide which clip is heard. Start then opens one-shot achievement and background popups.
 * It fills the score, streak, best-score and best-time texts from the classic or survival keys,
 * chosen by Lives being 3 or 1. The buttons restart the Chronometer scene, raise clickedReturn for
 * the menu, or close the popups.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GameOverManager : MonoBehaviour
{
    public GameObject newRecord;
    public GameObject NewAchievement;
    public GameObject NewBackground;
    public TextMeshProUGUI gameOverScoreText;
    public TextMeshProUGUI gameOverH_StreakText;
    public TextMeshProUGUI gameOverH_StreakBoxText;
    public TextMeshProUGUI gameOverH_ScoreText;
    public TextMeshProUGUI gameOverTimeText;

    //Sounds
    [Header("Click")]
    public AudioClip GameOverClipClick;
    public AudioSource GameOverSourceClick;

    [Header("Click")]
    public AudioClip GameOverNewRecordClipClick;
    public AudioSource GameOverNewRecordSourceClick;

    /// <summary>
    /// Parts of the best-time text, filled by Start for whichever mode Lives selects.
    /// </summary>
    private string hours;
    private string minutes;
    private string seconds;

    void Awake()
    {
        AdManager.Instance.showInstersticial();
        //Sounds
        GameOverSourceClick.clip = GameOverClipClick;
        GameOverNewRecordSourceClick.clip = GameOverNewRecordClipClick;

        // A SoundOn of 1 mutes both clips and only toggles the new-record banner. With 0 or any
        // other value, the game-over clip plays at 0.65, unless newrecord is 1, in which case only
        // the record clip plays, at 0.7. A newrecord other than 0 or 1 matches no branch and
        // leaves volumes and banner as set in the scene.
        if (PlayerPrefs.GetInt("SoundOn") == 1 && PlayerPrefs.GetInt("newrecord") == 0)
        {
            GameOverSourceClick.volume = 0;
            GameOverNewRecordSourceClick.volume = 0;
            newRecord.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("SoundOn") == 1 && PlayerPrefs.GetInt("newrecord") == 1)
        {
            GameOverSourceClick.volume = 0;
            GameOverNewRecordSourceClick.volume = 0;
            newRecord.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("SoundOn") == 0 && PlayerPrefs.GetInt("newrecord") == 0)
        {
            GameOverSourceClick.volume = 0.65f;
            GameOverNewRecordSourceClick.volume = 0;
            newRecord.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("SoundOn") == 0 && PlayerPrefs.GetInt("newrecord") == 1)
        {
            GameOverSourceClick.volume = 0;
            GameOverNewRecordSourceClick.volume = 0.7f;
            newRecord.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("newrecord") == 0)
        {
            GameOverSourceClick.volume = 0.65f;
            GameOverNewRecordSourceClick.volume = 0;
            newRecord.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("newrecord") == 1)
        {
            GameOverSourceClick.volume = 0;
            GameOverNewRecordSourceClick.volume = 0.7f;
            newRecord.SetActive(true);
        }
        
    }

    // Start is called before the first frame update
    void Start()
    {
        // Both sources are started, and the one Awake set to volume 0 plays silently.
        GameOverSourceClick.Play();
        GameOverNewRecordSourceClick.Play();
        PlayerPrefs.SetInt("MusicOnGame", 0);

        // NewAchievement and NewBackground are one-shot flags: reading one at 1 clears it and
        // opens its popup, so the popup appears once each time the flag is raised.
        if (PlayerPrefs.GetInt("NewAchievement") == 1)
        {
            PlayerPrefs.SetInt("NewAchievement", 0);
            NewAchievement.SetActive(true);
        }

        if (PlayerPrefs.GetInt("NewBackground") == 1)
        {
            PlayerPrefs.SetInt("NewBackground", 0);
            NewBackground.SetActive(true);
        }

        // Lives picks the key set: 3 reads the classic keys, 1 the survival keys, and any other
        // value leaves these texts unchanged. Zero digits become O, so 100 shows as "1OO".
        if (PlayerPrefs.GetInt("Lives") == 3)
        {
            gameOverScoreText.text = PlayerPrefs.GetInt("H_Score").ToString().Replace("0", "O");
        }
        else if (PlayerPrefs.GetInt("Lives") == 1)
        {
            gameOverScoreText.text = PlayerPrefs.GetInt("H_Score_Survival").ToString().Replace("0", "O");
        }

        if (PlayerPrefs.GetInt("Lives") == 3)
        {
            gameOverH_StreakText.text = PlayerPrefs.GetInt("H_Streak").ToString().Replace("0", "O");
        }
        else if (PlayerPrefs.GetInt("Lives") == 1)
        {
            gameOverH_StreakText.text = PlayerPrefs.GetInt("H_Streak_Survival").ToString().Replace("0", "O");
        }

        if (PlayerPrefs.GetInt("Lives") == 3)
        {
            gameOverH_StreakBoxText.text = "Best Streak";
        }
        else if (PlayerPrefs.GetInt("Lives") == 1)
        {
            gameOverH_StreakBoxText.text = "Streak";
        }

        if (PlayerPrefs.GetInt("Lives") == 3)
        {
            gameOverH_ScoreText.text = PlayerPrefs.GetInt("H_Score_Stats").ToString().Replace("0", "O");
        }
        else if (PlayerPrefs.GetInt("Lives") == 1)
        {
            gameOverH_ScoreText.text = PlayerPrefs.GetInt("H_Score_Survival_Stats").ToString().Replace("0", "O");
        }

        if (PlayerPrefs.GetInt("Lives") == 3)
        {
            // Hours and minutes are padded to two digits, so 3725 s shows as "O1:O2:O5.OO".
            if ((int)PlayerPrefs.GetFloat("H_Time") / 3600 < 10)
            {
                hours = "0" + ((int)PlayerPrefs.GetFloat("H_Time") / 3600).ToString();
            }
            else
            {
                hours = ((int)PlayerPrefs.GetFloat("H_Time") / 3600).ToString();
            }

            if ((int)PlayerPrefs.GetFloat("H_Time") / 60 % 60 < 10)
            {
                minutes = "0" + ((int)PlayerPrefs.GetFloat("H_Time") / 60 % 60).ToString();
            }
            else
            {
                minutes = ((int)PlayerPrefs.GetFloat("H_Time") / 60 % 60).ToString();
            }

            // Seconds keep two decimals; under 10 once rounded they get a leading zero, e.g. 5.5
            // becomes "O5.5O".
            if (System.Math.Round(PlayerPrefs.GetFloat("H_Time") % 60, 2) < 10)
            {
                seconds = "0" + (PlayerPrefs.GetFloat("H_Time") % 60).ToString("f2");
            }
            else
            {
                seconds = (PlayerPrefs.GetFloat("H_Time") % 60).ToString("f2");
            }

            gameOverTimeText.text = hours.Replace("0", "O") + ":" + minutes.Replace("0", "O") + ":" + seconds.Replace("0", "O");
        }
        else if (PlayerPrefs.GetInt("Lives") == 1)
        {
            // Same layout as the classic branch, read from H_Time_Survival. For example, 59.996
            // seconds rounds to 60.00, fails the under-10 test and shows as "OO:OO:6O.OO".
            if ((int)PlayerPrefs.GetFloat("H_Time_Survival") / 3600 < 10)
            {
                hours = "0" + ((int)PlayerPrefs.GetFloat("H_Time_Survival") / 3600).ToString();
            }
            else
            {
                hours = ((int)PlayerPrefs.GetFloat("H_Time_Survival") / 3600).ToString();
            }

            if ((int)PlayerPrefs.GetFloat("H_Time_Survival") / 60 % 60 < 10)
            {
                minutes = "0" + ((int)PlayerPrefs.GetFloat("H_Time_Survival") / 60 % 60).ToString();
            }
            else
            {
                minutes = ((int)PlayerPrefs.GetFloat("H_Time_Survival") / 60 % 60).ToString();
            }

            if (System.Math.Round(PlayerPrefs.GetFloat("H_Time_Survival") % 60, 2) < 10)
            {
                seconds = "0" + (PlayerPrefs.GetFloat("H_Time_Survival") % 60).ToString("f2");
            }
            else
            {
                seconds = (PlayerPrefs.GetFloat("H_Time_Survival") % 60).ToString("f2");
            }

            gameOverTimeText.text = hours.Replace("0", "O") + ":" + minutes.Replace("0", "O") + ":" + seconds.Replace("0", "O");
        }

    }

    // Update is called once per frame
    void Update()
    { 

    }

    /// <summary>
    /// Loads the Chronometer scene directly and leaves Lives as stored, so the mode chosen in the
    /// menu still applies.
    /// </summary>
    public void onPressRestart()
    {
        SceneManager.LoadScene("Chronometer");
    }

    /// <summary>
    /// Goes back to the menu through the clickedReturn flag that the fade scripts watch.
    /// </summary>
    public void onPressMenu()
    {
        PlayerPrefs.SetInt("clickedReturn", 1);
    }

    public void onClickOk()
    {
        NewAchievement.SetActive(false);
    }

    public void onClickOkBackground()
    {
        NewBackground.SetActive(false);
    }

}
