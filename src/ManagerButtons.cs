/*
 * Runs the main menu. On entry it shows the banner once, resets some shared keys, fills the
 * best-score labels for both modes and may open the rating panel. Mode buttons store Lives (3 for
 * Classic, 1 for Survival) and raise clickedStats2. The other navigation buttons raise
 * clickedStats or clickedStats3 to 5, which the fade scripts turn into scene loads. Panel buttons
 * toggle local int flags, and Update keeps the settings panel and its sound and music buttons in
 * step with clicked_definitions and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class ManagerButtons : MonoBehaviour
{

    public GameObject rewardsPanel;
    public GameObject definitionsMenu;
    public GameObject button_SoundOn;
    public GameObject button_SoundOff;
    public GameObject button_MusicOn;
    public GameObject button_MusicOff;
    public GameObject StarPanel;
    public GameObject RatePanel;
    public TextMeshProUGUI gameOverH_ScoreText;
    public TextMeshProUGUI gameOverH_ScoreSurvivalText;

    private int clickedRewards;
    private int clicked_definitions;
    public int clickedStats;

    //Start is called before the first frame update
    void Start()
    {
        // bannershow acts as a latch: the banner is requested only when it is 0, and the key is
        // then set to 1. Returning to the menu does not show the banner again until EndGameScript
        // or ChronometerManager.onClickSkip clears the key.
        if (PlayerPrefs.GetInt("bannershow") == 0)
        {
            AdManager.Instance.showBanner();
            PlayerPrefs.SetInt("bannershow", 1);
        };

        PlayerPrefs.SetInt("countkey", 1);

        PlayerPrefs.SetInt("MusicOnGame", 0);

        // Setting clickedReturn on entry means any FadeInAnimation present clears it and plays its
        // FadeOut clip.
        PlayerPrefs.SetInt("clickedReturn", 1);

        gameOverH_ScoreText.text = "Best: " + PlayerPrefs.GetInt("H_Score_Stats").ToString().Replace("0", "O");
        gameOverH_ScoreSurvivalText.text = "Best: " + PlayerPrefs.GetInt("H_Score_Survival_Stats").ToString().Replace("0", "O");

        clickedRewards = 0;
        clicked_definitions = 0;
        clickedStats = 0;

        rewardsPanel.SetActive(false);


        // The rating panel opens once ShowRateUs reaches 10. The counter is then reset to 0, so
        // the panel stays closed until the counter climbs back to 10.
        if (PlayerPrefs.GetInt("ShowRateUs") >= 10)
        {
            PlayerPrefs.SetInt("ShowRateUs", 0);
            RatePanel.SetActive(true);
        }
        
    }

    // Update is called once per frame
    void Update()
    {

        // Same mapping as the in-game settings panel: a stored 1 shows the Off button, 0 the On
        // button, and any other value only hides the Off button.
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


    }

    /// <summary>
    /// GameOverManager and EndGameScript later read Lives to pick the survival keys and message.
    /// clickedStats2 makes FadeInAnimation load the Chronometer scene.
    /// </summary>
    public void onClickPlaySurvival()
    {
        PlayerPrefs.SetInt("Lives", 1);
        PlayerPrefs.SetInt("clickedStats2", 1);
    }

    public void onClickTransitionButtonSurvival()
    {
        PlayerPrefs.SetInt("clickedSurvivalTransition", 1);
        PlayerPrefs.SetInt("clickedSurvivalTransition2", 1);
    }

    public void onClickPlayClassic()
    {
        PlayerPrefs.SetInt("Lives", 3);
        PlayerPrefs.SetInt("clickedStats2", 1);
    }

    public void onClickTransitionButtonClassic()
    {
        PlayerPrefs.SetInt("clickedTransition", 1);
        PlayerPrefs.SetInt("clickedTransition2", 1);
    }

    public void onClickAchievementsScene()
    {
        PlayerPrefs.SetInt("clickedStats3", 1);
    }


    public void onClickStar()
    {
        StarPanel.SetActive(true);
    }

    public void onClickStarExit()
    {
        StarPanel.SetActive(false);
        RatePanel.SetActive(false);
    }

    public void onClickRate()
    {
        Application.OpenURL("market://details?id=com.DrareMex.TimeCatcher");
    }

    public void onClickStarRemoveAds()
    {

    }

    public void onClickCredits()
    {
        PlayerPrefs.SetInt("clickedStats4", 1);
    }

    /// <summary>
    /// Toggles the rewards panel, which Start hides; clickedRewards tracks whether it is open.
    /// </summary>
    public void onClickRewards()
    {
        if (clickedRewards == 0)
        {
            rewardsPanel.SetActive(true);
            clickedRewards = 1;
        }
        else
        {
            rewardsPanel.SetActive(false);
            clickedRewards = 0;
        }
    }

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

    public void onClickStats()
    {
        PlayerPrefs.SetInt("clickedStats", 1);
    }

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
    /// Clears the tutorial key before raising clickedStats5, which FadeInAnimation maps to the
    /// Tutorial scene.
    /// </summary>
    public void onClickTutorial()
    {
        PlayerPrefs.SetInt("tutorial", 0);
        PlayerPrefs.SetInt("clickedStats5", 1);
    }

}
