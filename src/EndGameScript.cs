/*
 * Sets up the end-of-game screen. It removes the banner and clears bannershow so the menu shows
 * the banner again, then clears MusicOnGame. The message comes from Lives (3 for Classic, 1 for
 * Survival), and the scene text stays for any other value. The button only raises clickedReturn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class EndGameScript : MonoBehaviour
{
    public TextMeshProUGUI ClassicSurvivalText;

    // Start is called before the first frame update
    void Start()
    {
        AdManager.Instance.removeBanner();
        PlayerPrefs.SetInt("bannershow", 0);

        PlayerPrefs.SetInt("MusicOnGame", 0);

        if(PlayerPrefs.GetInt("Lives") == 3)
        {
            ClassicSurvivalText.text = "You´ve reached the end of the Classic game mode!";
        }

        if (PlayerPrefs.GetInt("Lives") == 1)
        {
            ClassicSurvivalText.text = "You´ve reached the end of the Survival game mode!";
        }
    }

    public void onClickEndGame()
    {
        PlayerPrefs.SetInt("clickedReturn", 1);
    }

}
