/*
 * Drives the in-game HUD by reading a Chronometer component every frame and copying its tolerance,
 * difference, frozen clock time, score, streaks and lives into text fields and life images. Its
 * other state is two int toggles set by button handlers, plus PlayerPrefs keys shared with other
 * scenes. Update turns clicked_definitions into the settings panel, and turns clickedPause and
 * four image keys into the pause state and Time.timeScale. Menu, skip and resume buttons only
 * raise PlayerPrefs flags for other scripts to act on, while the restart buttons load a scene
 * directly.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChronometerManager : MonoBehaviour
{
    public GameObject definitionsMenu;
    public GameObject button_SoundOn;
    public GameObject button_SoundOff;
    public GameObject button_MusicOn;
    public GameObject button_MusicOff;
    public GameObject pauseMenu;
    public GameObject chronometerButton;
    public TextMeshProUGUI toleranceText;
    public TextMeshProUGUI differenceText;
    public TextMeshProUGUI frozenClockText;
    public TextMeshProUGUI scoreText;
    public TextMeshProUGUI streakText;
    public TextMeshProUGUI H_StreakText;
    public Image ThreeLivesImage;

    public Image TwoLivesImage;
    public Image OneLifeImage;



    private string hours;
    private string minutes;
    private string seconds;

    /// <summary>
    /// Holds 1 while the settings panel is open; onClickButtonDefinitions flips it and Update reads
    /// it every frame.
    /// </summary>
    private int clicked_definitions;

    /// <summary>
    /// Holds 1 while the pause menu is open; onClickButton_Definitions sets it and onClickResume
    /// clears it.
    /// </summary>
    private int clickedPause;
    public int clickedArrow;

    private Chronometer chronometer;

    void Start()
    {
        admob.Admob.Instance().loadInterstitial();

        PlayerPrefs.SetInt("countkey2", 0);

        clicked_definitions = 0;

        clickedPause = 0;
        clickedArrow = 0;

        toleranceText.text = "0";
        differenceText.text = "0";
        scoreText.text = "0";
        streakText.text = "0";
        H_StreakText.text = "0";


        // The "ChronometerButton" object must exist and be active when Start runs, or later reads
        // throw.
        chronometer = GameObject.Find("ChronometerButton").GetComponent<Chronometer>();

        // All life images start hidden, and Update enables them from chronometer.lives on the
        // first frame.
        TwoLivesImage.enabled = false;
        ThreeLivesImage.enabled = false;
        OneLifeImage.enabled = false;

        pauseMenu.SetActive(false);

    }

    void Update()
    {
        toleranceText.text = "±" + chronometer.tolerance.ToString();
        // Only positive differences get an explicit plus sign, and the "#,##0.00" format adds
        // grouping and two decimals: 1234.5 shows as "+1,234.50", -0.25 as "-0.25" and zero as
        // "0.00".
        if (chronometer.difference > 0)
        {
            differenceText.text = "+" + chronometer.difference.ToString("#,##0.00");
        }
        else if (chronometer.difference < 0)
        {
            differenceText.text = chronometer.difference.ToString("#,##0.00");
        }
        else
        {
            differenceText.text = chronometer.difference.ToString("#,##0.00");
        }

        // Same hh:mm:ss.ff layout as the game-over screen.
        if ((int)chronometer.frozen_clock_time / 3600 < 10)
        {
            hours = "0" + ((int)chronometer.frozen_clock_time / 3600).ToString();
        }
        else
        {
            hours = ((int)chronometer.frozen_clock_time / 3600).ToString();
        }

        if ((int)chronometer.frozen_clock_time / 60 % 60 < 10)
        {
            minutes = "0" + ((int)chronometer.frozen_clock_time / 60 % 60).ToString();
        }
        else
        {
            minutes = ((int)chronometer.frozen_clock_time / 60 % 60).ToString();
        }

        // Seconds are rounded to two places before the padding test, so a value such as 9.999,
        // which prints as "10.00", gets no extra leading zero.
        if (System.Math.Round(chronometer.frozen_clock_time % 60, 2) < 10)
        {
            seconds = "0" + (chronometer.frozen_clock_time % 60).ToString("f2");
        }
        else
        {
            seconds = (chronometer.frozen_clock_time % 60).ToString("f2");
        }

        // Every zero digit becomes the letter O, so a frozen time of 75.256 seconds shows as
        // "OO:O1:15.26".
        frozenClockText.text = hours.Replace("0","O") + ":" + minutes.Replace("0", "O") + ":" + seconds.Replace("0", "O");
        scoreText.text = chronometer.score.ToString();
        streakText.text = chronometer.streak.ToString();
        H_StreakText.text = chronometer.h_streak.ToString();

        // The images follow the lives count: 3 enables all three, 2 enables OneLifeImage and
        // TwoLivesImage, 1 enables only TwoLivesImage, and any other value hides all of them.
        if (chronometer.lives == 2 || chronometer.lives== 3)
        {
            OneLifeImage.enabled = true;
        }
        else
        {
            OneLifeImage.enabled = false;
        }

        if (chronometer.lives == 3)
        {
            ThreeLivesImage.enabled = true;
        }
        else
        {
            ThreeLivesImage.enabled = false;
        }

        if (chronometer.lives == 1 || chronometer.lives == 2 || chronometer.lives == 3)
        {
            TwoLivesImage.enabled = true;
        }
        else
        {
            TwoLivesImage.enabled = false;
        }




        // While the panel is open, the sound and music buttons are matched to the stored
        // preference each frame. A stored 1 shows the Off button and 0 shows the On button; any
        // other value hides the Off button and leaves the On button as it was.
        if (clicked_definitions == 1)
        {
            definitionsMenu.SetActive(true);

            if (PlayerPrefs.GetInt("SoundOn") == 1)
            {
                button_SoundOn.SetActive(false);
                button_SoundOff.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                button_SoundOn.SetActive(true);
                button_SoundOff.SetActive(false);
            }
            else
            {
                button_SoundOff.SetActive(false);
            }

            if (PlayerPrefs.GetInt("MusicOn") == 1)
            {
                button_MusicOn.SetActive(false);
                button_MusicOff.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("MusicOn") == 0)
            {
                button_MusicOn.SetActive(true);
                button_MusicOff.SetActive(false);
            }
            else
            {
                button_MusicOff.SetActive(false);
            }
        }
        else
        {
            definitionsMenu.SetActive(false);
        }



        // clickedPause == 1 opens the pause menu: freezes time with timeScale 0 and hides the clock
        // button so it cannot be pressed while paused.
        if (clickedPause == 1)
        {
            pauseMenu.SetActive(true);
            chronometerButton.SetActive(false);
            Time.timeScale = 0;
            PlayerPrefs.SetInt("MusicGamePause", 1);
        }
        else if (clickedPause == 0)
        {
            // With the pause menu closed, the four image keys are checked in the order shown, and
            // any of them at 1 freezes time with the menu hidden. Otherwise the first key equal to
            // 0 restores timeScale 1 and the clock button. If all four hold other values, this
            // frame changes nothing.
            if (PlayerPrefs.GetInt("tiImagetime") == 1)
            {
                pauseMenu.SetActive(false);
                chronometerButton.SetActive(false);
                Time.timeScale = 0;
                PlayerPrefs.SetInt("MusicGamePause", 1);
            }
            else if (PlayerPrefs.GetInt("meImagetime") == 1)
            {
                pauseMenu.SetActive(false);
                chronometerButton.SetActive(false);
                Time.timeScale = 0;
                PlayerPrefs.SetInt("MusicGamePause", 1);
            }
            else if (PlayerPrefs.GetInt("catImagetime") == 1)
            {
                pauseMenu.SetActive(false);
                chronometerButton.SetActive(false);
                Time.timeScale = 0;
                PlayerPrefs.SetInt("MusicGamePause", 1);
            }
            else if (PlayerPrefs.GetInt("cherImagetime") == 1)
            {
                pauseMenu.SetActive(false);
                chronometerButton.SetActive(false);
                Time.timeScale = 0;
                PlayerPrefs.SetInt("MusicGamePause", 1);
            }
            else if (PlayerPrefs.GetInt("tiImagetime") == 0)
            {
                pauseMenu.SetActive(false);
                chronometerButton.SetActive(true);
                Time.timeScale = 1;
            }
            else if (PlayerPrefs.GetInt("meImagetime") == 0)
            {
                pauseMenu.SetActive(false);
                chronometerButton.SetActive(true);
                Time.timeScale = 1;
            }
            else if (PlayerPrefs.GetInt("catImagetime") == 0)
            {
                pauseMenu.SetActive(false);
                chronometerButton.SetActive(true);
                Time.timeScale = 1;
            }
            else if (PlayerPrefs.GetInt("cherImagetime") == 0)
            {
                pauseMenu.SetActive(false);
                chronometerButton.SetActive(true);
                Time.timeScale = 1;
            }
        }
    }

    /// <summary>
    /// Loads no scene itself. It raises clickedReturn, the key FadeOut watches;
    /// FadeOut.ChangeSceneFromMenu loads Menu while that key is 1.
    /// </summary>
    public void onClickMenu()
    {
        PlayerPrefs.SetInt("clickedReturn", 1);
    }

    /// <summary>
    /// Reloading the scene runs Start again, which resets the HUD texts, the toggles and countkey2.
    /// </summary>
    public void onClickRestart()
    {
        SceneManager.LoadScene("Chronometer");
    }

    /// <summary>
    /// Clears only the pause flag, and Update resumes time on the next frame unless an image key is
    /// still 1. MusicGamePlay is raised only when the "comecou" key is 1.
    /// </summary>
    public void onClickResume()
    {
        clickedPause = 0;
        if(PlayerPrefs.GetInt("comecou") == 1)
        {
            PlayerPrefs.SetInt("MusicGamePlay", 1);
        }
    }

    /// <summary>
    /// Toggles between 0 and 1 on each press, and Update shows or hides the panel to match.
    /// </summary>
    public void onClickButtonDefinitions()
    {
        if (clicked_definitions == 0)
        {
            clicked_definitions = 1;
        }
        else
        {
            clicked_definitions = 0;
        }
    }

    /// <summary>
    /// The Off button is the one shown while music is on, so pressing it stores 0 and swaps in the
    /// On button, the same mapping Update applies.
    /// </summary>
    public void onClickMusicOff()
    {
        button_MusicOff.SetActive(false);
        button_MusicOn.SetActive(true);
        PlayerPrefs.SetInt("MusicOn", 0);
    }

    public void onClickMusicOn()
    {
        button_MusicOn.SetActive(false);
        button_MusicOff.SetActive(true);
        PlayerPrefs.SetInt("MusicOn", 1);
    }

    /// <summary>
    /// Same swap for sound, stored under SoundOn.
    /// </summary>
    public void onClickSoundOff()
    {
        button_SoundOff.SetActive(false);
        button_SoundOn.SetActive(true);
        PlayerPrefs.SetInt("SoundOn", 0);
    }

    public void onClickSoundOn()
    {
        button_SoundOn.SetActive(false);
        button_SoundOff.SetActive(true);
        PlayerPrefs.SetInt("SoundOn", 1);
    }

    /// <summary>
    /// Opens the pause menu: Update sees clickedPause at 1 and freezes time.
    /// </summary>
    public void onClickButton_Definitions()
    {
        clickedPause = 1;
    }

    public void onClickNextInstruction()
    {
        PlayerPrefs.SetInt("arrowClicked", 1);
    }

    /// <summary>
    /// Returns to the menu through the same clickedReturn flag. It also clears bannershow, so
    /// ManagerButtons.Start requests the banner again.
    /// </summary>
    public void onClickSkip()
    {
        PlayerPrefs.SetInt("clickedReturn", 1);
        PlayerPrefs.SetInt("bannershow", 0);
    }

    public void onClickRestartTutorial()
    {
        SceneManager.LoadScene("Tutorial");
    }
}
