/*
 * Plays the TiImage animation the first time the ee_1 preference reads 1, and TiAnimation later
 * stores the fixed state that Start checks on scene load.
 */
using UnityEngine;
using UnityEngine.UI;

public class TiImageAnimation : MonoBehaviour
{
    public Animator tiImage;
    public GameObject tiImageFixed;

    void Start()
    {
        if (!PlayerPrefs.HasKey("tiImageFixed"))
        {
            tiImageFixed.SetActive(false);
        }
    }
    public void TiAnimation()
    {
        if (PlayerPrefs.GetInt("tiImage") == 1)
        {
            PlayerPrefs.SetInt("tiImageFixed", 1);
            PlayerPrefs.SetInt("tiImagetime", 0);
            PlayerPrefs.SetInt("MusicGamePlay", 1);
        }

    }
    void Update()
    {
        // Setting tiImage below makes HasKey true, so the animation starts only once, even across
        // sessions.
        if (PlayerPrefs.GetInt("ee_1") == 1 && !PlayerPrefs.HasKey("tiImage"))
        {
            PlayerPrefs.SetInt("tiImage", 1); PlayerPrefs.SetInt("tiImagetime", 1);
            tiImage.Play("TiImage");
        }

    }

}
