/*
 * Records a one-time cat image unlock in PlayerPrefs: once ee_3 is set, Update plays the animation
 * and CatAnimation marks the image fixed. Start hides the fixed image until that key exists.
 */
using UnityEngine;

public class CatImageAnimation : MonoBehaviour
{
    public Animator catImage;
    public GameObject catImageFixed;
    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("catImageFixed"))
        {
            catImageFixed.SetActive(false);
        }
    }

    public void CatAnimation()
    {
        // GetInt returns 0 for a missing key, so this does nothing before Update has run the
        // unlock.
        if (PlayerPrefs.GetInt("catImage") == 1)
        {
            PlayerPrefs.SetInt("catImageFixed", 1);
            PlayerPrefs.SetInt("catImagetime", 0);
            PlayerPrefs.SetInt("MusicGamePlay", 1);
        }
    }

    void Update()
    {
        // Setting catImage makes HasKey true, so the animation plays only once rather than every
        // frame.
        if (PlayerPrefs.GetInt("ee_3") == 1 && !PlayerPrefs.HasKey("catImage"))
        {
            PlayerPrefs.SetInt("catImage", 1);
            PlayerPrefs.SetInt("catImagetime", 1);
            catImage.Play("CatImage");
        }
    }
}
