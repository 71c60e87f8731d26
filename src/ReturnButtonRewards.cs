/*
 * Loads the Menu scene directly when onClick runs, without setting any PlayerPrefs flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReturnButtonRewards : MonoBehaviour
{

   
    public void onClick()
    {
        SceneManager.LoadScene("Menu");
    }
}
