/*
 * When Awake finds more than one object tagged IntroMusic, this object destroys itself; otherwise
 * it is kept across scene loads.
 */
using UnityEngine;

public class DontDestroyIntroMusic : MonoBehaviour
{
    void Awake()
    {
        GameObject[] Music = GameObject.FindGameObjectsWithTag("IntroMusic");

        if(Music.Length > 1)
        {
            Destroy(gameObject);
        }

        if(Music != null)
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
