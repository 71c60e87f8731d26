/*
 * Applies the stored Reward skin to the box objects when the scene starts, using the same
 * value-to-colour mapping as the backgrounds. For values 1 to 5, one box group is turned on and
 * the other four are turned off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UpdateBoxes : MonoBehaviour
{
    //update skin boxes
    public GameObject yellowBoxes, purpleBoxes, RedBoxes, GreenBoxes, BlueBoxes;
    // Start is called before the first frame update
    void Start()
    {
        //set the color of the boxes according to pref
        if (PlayerPrefs.GetInt("Reward") == 1)
        {
            // Reward 1 selects the purple boxes; 2 red, 3 yellow, 4 green and 5 blue follow the
            // same pattern.
            purpleBoxes.SetActive(true);
            yellowBoxes.SetActive(false);
            RedBoxes.SetActive(false);
            GreenBoxes.SetActive(false);
            BlueBoxes.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Reward") == 2)
        {
            yellowBoxes.SetActive(false);
            purpleBoxes.SetActive(false);
            RedBoxes.SetActive(true);
            GreenBoxes.SetActive(false);
            BlueBoxes.SetActive(false);

        }
        if (PlayerPrefs.GetInt("Reward") == 3)
        {
            yellowBoxes.SetActive(true);
            purpleBoxes.SetActive(false);
            RedBoxes.SetActive(false);
            GreenBoxes.SetActive(false);
            BlueBoxes.SetActive(false);

        }
        if (PlayerPrefs.GetInt("Reward") == 4)
        {
            yellowBoxes.SetActive(false);
            purpleBoxes.SetActive(false);
            RedBoxes.SetActive(false);
            GreenBoxes.SetActive(true);
            BlueBoxes.SetActive(false);
        }
        // A Reward of 0 (unset) or above 5 matches no branch, so the boxes stay as placed in the
        // scene.
        if (PlayerPrefs.GetInt("Reward") == 5)
        {
            yellowBoxes.SetActive(false);
            purpleBoxes.SetActive(false);
            RedBoxes.SetActive(false);
            GreenBoxes.SetActive(false);
            BlueBoxes.SetActive(true);

        }
    }
}
