/*
 * Turns the menu's PlayerPrefs flags into scene changes. Update plays the FadeIn clip while
 * clickedStats, any of clickedStats2 to 5, or clickedReturn2 is 1, and ChangeSceneFromMenu loads
 * the scene mapped to each flag that is set. These flags are not cleared here; FadeOut clears
 * them. clickedReturn is treated as a one-shot: it is reset to 0 and the FadeOut clip plays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeInAnimation : MonoBehaviour
{
    public Animator fadeIn;

    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale keeps its value across scene loads, so it is set back to 1 in case the
        // Chronometer scene's pause left it at 0.
        Time.timeScale = 1;
        fadeIn = GetComponent<Animator>();
    }

    public void ChangeSceneFromMenu()
    {
        if (PlayerPrefs.GetInt("clickedStats") == 1)
        {
            SceneManager.LoadScene("Stats");
        }

        if (PlayerPrefs.GetInt("clickedStats2") == 1)
        {
            SceneManager.LoadScene("Chronometer");
        }

        if (PlayerPrefs.GetInt("clickedStats3") == 1)
        {
            SceneManager.LoadScene("Achievements");
        }

        if (PlayerPrefs.GetInt("clickedStats4") == 1)
        {
            SceneManager.LoadScene("Credits");
        }

        if (PlayerPrefs.GetInt("clickedStats5") == 1)
        {
            SceneManager.LoadScene("Tutorial");
        }

        if (PlayerPrefs.GetInt("clickedReturn2") == 1)
        {
            SceneManager.LoadScene("Tutorial");
        }

    }

// Update is called once per frame
void Update()
    {

        if (PlayerPrefs.GetInt("clickedStats") == 1)
        {
            fadeIn.Play("FadeIn");
        }
        else if (PlayerPrefs.GetInt("clickedStats2") == 1)
        {
            fadeIn.Play("FadeIn");
        }
        else if (PlayerPrefs.GetInt("clickedStats3") == 1)
        {
            fadeIn.Play("FadeIn");
        }
        else if (PlayerPrefs.GetInt("clickedStats4") == 1)
        {
            fadeIn.Play("FadeIn");
        }
        else if (PlayerPrefs.GetInt("clickedStats5") == 1 || PlayerPrefs.GetInt("clickedReturn2") == 1)
        {
            fadeIn.Play("FadeIn");
        }else if (PlayerPrefs.GetInt("clickedReturn") == 1)
        {
            PlayerPrefs.SetInt("clickedReturn", 0);
            fadeIn.Play("FadeOut");
        }
    }
}
