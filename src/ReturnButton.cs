/*
 * Raises the clickedReturn PlayerPrefs flag when onClick runs and loads nothing itself.
 */
using UnityEngine;

public class ReturnButton : MonoBehaviour
{



    public void onClick()
    {
        PlayerPrefs.SetInt("clickedReturn", 1);
    }
}
