/*
 * Keeps a single intro-music object alive across scene loads. It plays its clip once when two
 * preference flags allow it, then sets the volume every frame from two music preference flags.
 */
using UnityEngine;

public class MusicIntro : MonoBehaviour
{
    public AudioClip musicIntroClip;
    public AudioSource musicIntroSource;

    // Start is called before the first frame update
    void Start()
    {

        musicIntroSource.clip = musicIntroClip;
        

        GameObject[] musicIntro = GameObject.FindGameObjectsWithTag("IntroMusic");
         // Finding more than one tagged object means a copy already survived an earlier load, so
         // this one is removed.
         if (musicIntro.Length > 1)
         {
             Destroy(this.gameObject);
         }
         DontDestroyOnLoad(this.gameObject);

    }

    // Update is called once per frame
    void Update()
    {
         if (PlayerPrefs.GetInt("countkey") == 1 && PlayerPrefs.GetInt("countkey2") == 0)
        {
              musicIntroSource.Play();
              // Clearing the flag stops Play from restarting the clip on every frame.
              PlayerPrefs.SetInt("countkey", 0);
        }
        
        // Example: both flags 1, or MusicOnScenes 0, gives silence; MusicOn 0 with MusicOnScenes 1
        // gives 0.5, as does any other combination.
        if(PlayerPrefs.GetInt("MusicOn") == 1 && PlayerPrefs.GetInt("MusicOnScenes") == 1)
        {
            musicIntroSource.volume = 0;
        }
        else if(PlayerPrefs.GetInt("MusicOn") == 0 && PlayerPrefs.GetInt("MusicOnScenes") == 1)
        {
            musicIntroSource.volume = 0.5f;
        }
        else if(PlayerPrefs.GetInt("MusicOnScenes") == 0)
        {
            musicIntroSource.volume = 0;
        }
        else
        {
            musicIntroSource.volume = 0.5f;
        }
    }
}
