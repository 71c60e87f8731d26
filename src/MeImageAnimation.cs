/*
 * Plays the MeImage animation once the ee_2 flag is 1. MeAnimation then records the image as fixed
 * and raises MusicGamePlay, which MusicGame consumes.
 */
using UnityEngine;

public class MeImageAnimation : MonoBehaviour
{
    public Animator meImage;
    public GameObject meImageFixed;

    // Start is called before the first frame update
    void Start()
    {
        // Only the key's presence counts, so any stored value keeps the object shown.
        if (PlayerPrefs.HasKey("meImageFixed") == false)
        {
            meImageFixed.SetActive(false);
        }
        
    }

    public void MeAnimation()
    {
        if (PlayerPrefs.GetInt("meImage") == 1)
        {
            PlayerPrefs.SetInt("meImageFixed", 1);
            PlayerPrefs.SetInt("meImagetime", 0);
            PlayerPrefs.SetInt("MusicGamePlay", 1);
        }
    }

    void Update()
    {
        // Writing meImage makes HasKey true, so this runs once and not again after reloads.
        if (PlayerPrefs.GetInt("ee_2") == 1 && PlayerPrefs.HasKey("meImage") == false)
        {
            PlayerPrefs.SetInt("meImage", 1);
            PlayerPrefs.SetInt("meImagetime", 1);
            meImage.Play("MeImage");
        }
    }
}
