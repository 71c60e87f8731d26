/*
 * Mirrors the cat image unlock for the cher image, keyed on ee_4. Update stores cherImage and
 * plays the animation once, CherAnimation then sets cherImageFixed, and Start hides the fixed
 * image while that key is absent.
 */
using UnityEngine;

public class CherImageAnimation : MonoBehaviour
{
    public Animator cherImage;
    public GameObject cherImageFixed;
    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("cherImageFixed"))
        {
            cherImageFixed.SetActive(false);
        }
    }

    public void CherAnimation()
    {
        // A missing cherImage key reads as 0, so nothing is stored until the unlock has happened.
        if (PlayerPrefs.GetInt("cherImage") == 1)
        {
            PlayerPrefs.SetInt("cherImageFixed", 1);
            PlayerPrefs.SetInt("cherImagetime", 0);
            PlayerPrefs.SetInt("MusicGamePlay", 1);
        }
    }

    void Update()
    {
        // cherImage is set inside this block, which stops the check from firing again on later
        // frames.
        if (PlayerPrefs.GetInt("ee_4") == 1 && !PlayerPrefs.HasKey("cherImage"))
        {
            PlayerPrefs.SetInt("cherImage", 1);
            PlayerPrefs.SetInt("cherImagetime", 1);
            cherImage.Play("CherImage");
        }
    }
}
