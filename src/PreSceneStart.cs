using UnityEngine;

/// <summary>
/// Intro scene script: hides the banner, fades in, and keeps the screen awake.
/// </summary>
public class PreSceneStart : MonoBehaviour
{
    public Animator fadeOutStart;
    public AudioClip musicIntroClip;
    public AudioSource musicIntroSource;


    // Start is called before the first frame update
    void Start()
    {

        AdManager.Instance.removeBanner();
        fadeOutStart = GetComponent<Animator>();
        fadeOutStart.Play("FadeOut");

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }



    // Update is called once per frame
    void Update()
    {

        // Time.time counts from app start, so after five seconds the flag is set again on every
        // frame.
        if(Time.time >= 5)
        {
            PlayerPrefs.SetInt("clickedReturn2", 1);
        }
    }
}
