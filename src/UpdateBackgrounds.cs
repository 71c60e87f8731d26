/*
 * Shows the one background matching the stored Reward skin value (1 to 5) when the scene starts,
 * and hides the other four. Any other value leaves every background as it was placed in the scene,
 * including a missing key, which reads as 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UpdateBackgrounds : MonoBehaviour
{
    //update the background according to the skin
    public  GameObject yellowBackground,purpleBackground,RedBackground,GreenBackground,blueBackground;
    // Start is called before the first frame update
    void Start()
    {
        // The key is read again for each test, but one stored value can match at most one test, so
        // at most one branch runs.
        if (PlayerPrefs.GetInt("Reward") == 1)
        {
            // Reward 1 selects purple, 2 red, 3 yellow, 4 green and 5 blue; this is not the order
            // of the fields.
            purpleBackground.SetActive(true);
            yellowBackground.SetActive(false);
            RedBackground.SetActive(false);
            GreenBackground.SetActive(false);
            blueBackground.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Reward") == 2)
        {
            yellowBackground.SetActive(false);
            purpleBackground.SetActive(false);
            RedBackground.SetActive(true);
            GreenBackground.SetActive(false);
            blueBackground.SetActive(false);

        }
        if (PlayerPrefs.GetInt("Reward") == 3)
        {
            yellowBackground.SetActive(true);
            purpleBackground.SetActive(false);
            RedBackground.SetActive(false);
            GreenBackground.SetActive(false);
            blueBackground.SetActive(false);

        }
        if (PlayerPrefs.GetInt("Reward") == 4)
        {
            yellowBackground.SetActive(false);
            purpleBackground.SetActive(false);
            RedBackground.SetActive(false);
            blueBackground.SetActive(false);
            GreenBackground.SetActive(true);
        }
        // Values above 5 fall through every branch without changing anything.
        if (PlayerPrefs.GetInt("Reward") == 5)
        {
            yellowBackground.SetActive(false);
            purpleBackground.SetActive(false);
            RedBackground.SetActive(false);
            GreenBackground.SetActive(false);
            blueBackground.SetActive(true);

        }
    }
}
