/*
 * While clickedReturn is 1, Update plays the FadeIn clip and ChangeSceneFromMenu loads Menu.
 * Otherwise, if any of the six scene flags is set, it clears all of them together and plays the
 * FadeOut clip, so that branch reacts once each time a flag is raised.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeOut : MonoBehaviour
{
    public Animator fadeOut;

    // Start is called before the first frame update
    void Start()
    {
        fadeOut = GetComponent<Animator>();
    }

    public void ChangeSceneFromMenu()
    {
        if (PlayerPrefs.GetInt("clickedReturn") == 1 )
        {
            SceneManager.LoadScene("Menu");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // clickedReturn takes priority over the scene flags and is left at 1 here.
        if (PlayerPrefs.GetInt("clickedReturn") == 1)
        {
            fadeOut.Play("FadeIn");
        }else if (PlayerPrefs.GetInt("clickedStats") == 1 || PlayerPrefs.GetInt("clickedStats2") == 1 || PlayerPrefs.GetInt("clickedStats3") == 1 || PlayerPrefs.GetInt("clickedStats4") == 1 || PlayerPrefs.GetInt("clickedStats5") == 1 || PlayerPrefs.GetInt("clickedReturn2") == 1)
            {
                PlayerPrefs.SetInt("clickedStats", 0);
                PlayerPrefs.SetInt("clickedStats2", 0);
                PlayerPrefs.SetInt("clickedStats3", 0);
                PlayerPrefs.SetInt("clickedStats4", 0);
                PlayerPrefs.SetInt("clickedStats5", 0);
                PlayerPrefs.SetInt("clickedReturn2", 0);
                fadeOut.Play("FadeOut");
            
        }
    }
}
