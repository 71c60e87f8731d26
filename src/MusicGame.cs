/*
 * Keeps a music source alive across scene loads and drives it from PlayerPrefs flags raised by
 * other scripts, such as MeImageAnimation's MusicGamePlay. Each flag acted on is reset to 0 so
 * that it fires only once.
 */
using UnityEngine;

public class MusicGame : MonoBehaviour
{

    public AudioClip musicGameClip;
    public AudioSource musicGameSource;
   

    // Start is called before the first frame update
    void Start()
    {
        musicGameSource.clip = musicGameClip;




        GameObject[] objs = GameObject.FindGameObjectsWithTag("IntroMusic");

        if (objs.Length > 1)
        {
            Destroy(this.gameObject);
        }







        DontDestroyOnLoad(this.gameObject);


    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("MusicGamePause") == 1)
        {
            musicGameSource.Pause();
            PlayerPrefs.SetInt("MusicGamePause", 0);
        }
        if (PlayerPrefs.GetInt("MusicGamePlay") == 1)
        {
            musicGameSource.Play();
            PlayerPrefs.SetInt("MusicGamePlay", 0);
        }

        // Stop is checked after Play, so if both flags are raised on the same frame the clip ends
        // stopped.
        if (PlayerPrefs.GetInt("MusicOnGame2") == 1)
        {
            musicGameSource.Stop();
            PlayerPrefs.SetInt("MusicOnGame2", 0);
        }



        // A MusicOn of 1 mutes. Unset keys read 0, so with MusicOnGame unset the volume is 0.
        // Other value pairs leave the volume unchanged.
        if (PlayerPrefs.GetInt("MusicOn") == 1 && PlayerPrefs.GetInt("MusicOnGame") == 1)
        {
            musicGameSource.volume = 0f;
        }
        else if (PlayerPrefs.GetInt("MusicOn") == 0 && PlayerPrefs.GetInt("MusicOnGame") == 1)
        {
            musicGameSource.volume = 0.5f;
        }



        else if (PlayerPrefs.GetInt("MusicOnGame") == 0)
        {
            musicGameSource.volume = 0f;
        }
    }
}
