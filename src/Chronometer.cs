/*
 * Runs a tap-timing game in a Unity scene: a chronometer starts on the first tap, and each later
 * tap is scored by how close it lands to a target moment set by timed windows on the running
 * clock. Update does all the work each frame, in one of two branches chosen by the persisted
 * "tutorial" value: the full game, and a tutorial whose clock stops after about 20 seconds. The
 * button script raises a clicked flag that Update consumes. Scheduled checks open a target
 * (back_time set, click_wasted 0) and later close it as a miss if no tap has used it. Lives, score
 * and streaks live in fields until the run ends; then results and achievements are written to
 * PlayerPrefs, and a result scene loads half a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class Chronometer : MonoBehaviour
{
    /// <summary>
    /// StreakFade, ScoreFade and bonusText each show a "+N" value at full alpha after a hit, then
    /// fade to zero over 2 seconds through CrossFadeAlpha.
    /// </summary>
    public TextMeshProUGUI chronometerText, StreakFade, ScoreFade, bonusText;
    public Animator imageDifference;
    public AudioClip HitClipClick, MissClipClick, EEClip;
    public AudioSource HitSourceClick, MissSourceClick, EESource;

    /// <summary>
    /// Found by object name in Start. Its clicked field is the only input this script reads, and
    /// Update sets it back to 0 as soon as it sees it.
    /// </summary>
    private ChronometerButtonScript chronometerButton;
    /// <summary>
    /// t is the number of seconds since the clock started, recomputed every frame. timeDelay is set
    /// to Time.time on each frame that draws the clock text, so once drawing stops, Time.time -
    /// timeDelay measures how long the run has been over.
    /// </summary>
    private float t, timeDelay;
    private string hours, minutes, seconds;
    /// <summary>
    /// Counts hits in a row. Any miss sets it back to 0, and each hit adds its new value to score.
    /// </summary>
    public int streak;
    /// <summary>
    /// The highest streak reached in this run. It is saved to PlayerPrefs and checked against the
    /// streak achievements when the run ends.
    /// </summary>
    public int h_streak;
    public int score;
    /// <summary>
    /// The clock time of the most recent tap, on the same base as t. The tolerance steps after 119
    /// seconds also read it.
    /// </summary>
    private float time_click;
    /// <summary>
    /// Stays 0 until the first tap, which sets it to 1 and starts the clock. All scheduling, end
    /// checks and clock drawing run only while it is 1.
    /// </summary>
    public int flag_clock_on; 
    /// <summary>
    /// back_time is the clock second at which the current target window opened. The target is
    /// back_time + 5, + 2.5 or + 1, depending on the phase of the tap.
    /// </summary>
    private float initial_clock_time, back_time;
    /// <summary>
    /// 0 while a target window is open and waiting for a tap; 1 once a tap has used it or it has
    /// closed as a miss. It starts at 1, so no window is open before the first one at about 5
    /// seconds.
    /// </summary>
    private int click_wasted;
    public int lives;
    /// <summary>
    /// Set to 1 when lives run out or the clock passes 900.1 seconds. It stops the clock text and
    /// lets the achievement checks run.
    /// </summary>
    private int flag_end;
    /// <summary>
    /// difference is the tap time minus the target, rounded to hundredths. A tap counts as a hit
    /// when difference lies within ±tolerance.
    /// </summary>
    public float difference, frozen_clock_time, tolerance;
    public int ee_1_flag, ee_2_flag, ee_3_flag, ee_4_flag;
    /// <summary>
    /// Clock seconds checked on each tap. The first tap near one of them sets a PlayerPrefs key of
    /// the same name and plays EESource.
    /// </summary>
    public const int ee_1 = 6;     
    public const int ee_2 = 7;     
    public const int ee_3 = 13;     
    public const int ee_4 = 18;     
    public const float easter_tolerance = 0.5f;
    /// <summary>
    /// 10 on an exact hit (difference == 0), otherwise 0. It is reset before each scored tap.
    /// </summary>
    public int bonus;
    private int achievements;
    /// <summary>
    /// Set to 1 when the clock starts with exactly one life. While it is 1, hits never give a life
    /// back.
    /// </summary>
    public int flag_survival;
    /// <summary>
    /// Makes sure the ShowRateUs counter goes up only once each time this object is loaded.
    /// </summary>
    private int countRate;

    /// <summary>
    /// Resets all run state, takes the starting lives from the "Lives" pref and binds each audio
    /// source to its clip. The tutorial check further down overrides the lives.
    /// </summary>
    void Start()
    {
        // Zeros are shown as the letter O here and on every redraw, so the display looks the same
        // before and after the clock starts.
        chronometerText.text = "00:00:00.00".Replace("0", "O");

        chronometerButton = GameObject.Find("ChronometerButton").GetComponent<ChronometerButtonScript>(); 
        
        streak = 0; h_streak = 0;
        score = 0;
        // click_wasted starts at 1 so that taps before the first window opens are treated as taps
        // with no target.
        flag_clock_on = 0; initial_clock_time = 0; back_time = 0; click_wasted = 1;
        lives = PlayerPrefs.GetInt("Lives"); flag_survival = 0; 
       
        flag_end = 0;

        difference = 0;
        frozen_clock_time = 10f;
        // With 0.1, a hit needs a rounded difference from -0.10 to 0.10 seconds. After 119 seconds
        // the value narrows in steps.
        tolerance = 0.1f;

        achievements = 0;

        HitSourceClick.clip = HitClipClick;
        MissSourceClick.clip = MissClipClick;
        EESource.clip = EEClip;

        // Cleared at the start of every run, so a 1 here always comes from a record set in this
        // run.
        PlayerPrefs.SetInt("newrecord", 0);

        // When the tutorial key is missing or 0, the tutorial branch runs and the run always
        // starts with 3 lives, whatever the "Lives" pref holds.
        if(!PlayerPrefs.HasKey("tutorial") || (PlayerPrefs.HasKey("tutorial") && PlayerPrefs.GetInt("tutorial") == 0)){
            lives = 3;
        }

        PlayerPrefs.SetInt("comecou", 0);
        PlayerPrefs.SetInt("MusicOnGame", 1);
        PlayerPrefs.SetInt("MusicOnGame2", 1);

        countRate = 0;
    }

    // Update is called once per frame
    void Update()
    {   
      
//classic mode
        if(PlayerPrefs.GetInt("tutorial") == 1)
        {

        // Runs on the first classic-mode frame only, so each game adds one to ShowRateUs.
        if(countRate == 0)
        {
        PlayerPrefs.SetInt("ShowRateUs",PlayerPrefs.GetInt("ShowRateUs")+1);
        countRate++; 
        }

         // A SoundOn value of 1 mutes all three sources. Any other value, 0 included, sets hit
         // 0.05, miss 1 and easter 0.3. This runs every frame, so a change to the pref takes
         // effect at once.
         if (PlayerPrefs.GetInt("SoundOn") == 1){
            HitSourceClick.volume = 0f;
            MissSourceClick.volume = 0f;
            EESource.volume = 0f;
        } 
        else if (PlayerPrefs.GetInt("SoundOn") == 0){
            HitSourceClick.volume = 0.05f;
            MissSourceClick.volume = 1f;
            EESource.volume = 0.3f;
        }
        else {
            HitSourceClick.volume = 0.05f;
            MissSourceClick.volume = 1f;
            EESource.volume = 0.3f;
        }

        // The button script raises clicked. Clearing it at once makes each tap count only once.
        if(chronometerButton.clicked == 1){          // Verifica se o botão de backtime foi clicado
            
            chronometerButton.clicked = 0;

            // A tap while the clock runs is judged. The first tap instead starts the clock in the
            // else branch below.
            if(flag_clock_on == 1){
                time_click = Time.time - initial_clock_time;  //tempo em que o botão foi clickado

                // Only a tap with an open target is scored. A tap with no open target goes to the
                // else branch further down and costs a life, unless it lands near an unclaimed
                // easter time.
                if(click_wasted == 0){
                    // With ee_1 = 6 and easter_tolerance 0.5, a tap between 5.5 and 6.5 seconds
                    // claims ee_1 if its key is not yet set. Such a tap is not scored, and
                    // click_wasted stays 0, so the target stays open for another tap.
                    if(!PlayerPrefs.HasKey("ee_1") && time_click > ee_1 - easter_tolerance && time_click < ee_1 + easter_tolerance){   //SPOILER ALVERT
                        PlayerPrefs.SetInt("ee_1", 1);
                        EESource.Play();
                    }   
                    else if(!PlayerPrefs.HasKey("ee_2") &&time_click > ee_2 - easter_tolerance && time_click < ee_2 + easter_tolerance){
                        PlayerPrefs.SetInt("ee_2", 1);
                        EESource.Play();
                    }   
                    else if(!PlayerPrefs.HasKey("ee_3") &&time_click > ee_3 - easter_tolerance && time_click < ee_3 + easter_tolerance){
                        PlayerPrefs.SetInt("ee_3", 1);
                        EESource.Play();
                    }   
                    else if(!PlayerPrefs.HasKey("ee_4") &&time_click > ee_4 - easter_tolerance && time_click < ee_4 + easter_tolerance){
                        PlayerPrefs.SetInt("ee_4", 1);
                        EESource.Play();
                    }   //SPOILER ALVERT (FIM) 
                    else{   

                  // Marks the target as used before scoring, so the scheduled miss check below
                  // does not also take a life for it.
                  click_wasted = 1;

                bonus = 0;

                // Taps fall into three phases by clock time: below 61 seconds the target is
                // back_time + 5, from 61 to 121 it is back_time + 2.5, and from 121 on it is
                // back_time + 1.
                if(time_click < 61)
                { 
                    // Example: back_time 15 and a tap at 20.034 give 0.034; times 100 is 3.4,
                    // which rounds to 3, then divided by 100 is 0.03. That lies within 0.1, so it
                    // is a hit. A tap at 20.004 rounds to exactly 0 and also earns the bonus.
                    difference = (Mathf.Round(((time_click-(back_time+5)))*100))/ 100;
                    
                    if (difference >= -tolerance && difference <= tolerance){
                        streak += 1;
                        StreakFade.canvasRenderer.SetAlpha(1);
                        StreakFade.text = "+1";
                        StreakFade.CrossFadeAlpha(0, 2, false);
                        imageDifference.Play("FadeDifferenceImage");

                        // This else-if chain gives back at most one life per hit. A life comes
                        // back when the streak reaches 10 or 20 or the hit is exact, and never
                        // above 3 lives or in survival.
                        if(((streak == 10 && lives < 3) || (difference == 0 && lives < 3)) && flag_survival == 0) {             //life fragment
                            lives++;
                        }
                        else if(streak == 10 && difference == 0 && lives < 3 && flag_survival == 0) {
                            lives++;
                        }
                        else if(((streak == 20 && lives < 3) || (difference == 0 && lives < 3)) && flag_survival == 0) {
                            lives++;
                        }
                        else if(streak == 20 && difference == 0 && lives < 3 && flag_survival == 0) {
                            lives++;
                        }                  

                        // An exact hit adds 10 to the score through bonus and shows it in
                        // bonusText, apart from the streak value.
                        if(difference == 0){
                            bonus = 10;
                            bonusText.canvasRenderer.SetAlpha(1);
                            bonusText.text = "+" + (bonus).ToString();
                            bonusText.CrossFadeAlpha(0, 2, false);
                            imageDifference.Play("FadeDifferenceImageGold");
                        }

                        // Example: a hit that raises streak to 4 and is exact adds 4 + 10 = 14 to
                        // score, while ScoreFade shows only "+4".
                        score += streak + (bonus);
                        ScoreFade.canvasRenderer.SetAlpha(1);
                        ScoreFade.text = "+" + (streak).ToString();
                        ScoreFade.CrossFadeAlpha(0, 2, false);
                        HitSourceClick.Play();

                        if(streak > h_streak){
                            h_streak = streak;
                        }
                    }
                    else{
                        // A miss clears the streak and takes a life. If this leaves 0 lives, the
                        // end check later in the same frame handles it.
                        streak = 0;
                        lives--;
                        MissSourceClick.Play();
                        imageDifference.Play("FadeDifferenceImageRed");
                    }
                }

                if(time_click >= 61 && time_click < 121){
                    
                    // Example: a window opened at 62.53 gives back_time 62.5, so the target is
                    // 65.0. A tap at 65.07 gives difference 0.07, which is a hit.
                    difference = (Mathf.Round(((time_click-(back_time+2.5f)))*100))/ 100;

                    if (difference >= -tolerance && difference <= tolerance){
                        streak += 1;
                        StreakFade.canvasRenderer.SetAlpha(1);
                        StreakFade.text = "+1";
                        StreakFade.CrossFadeAlpha(0, 2, false);
                        imageDifference.Play("FadeDifferenceImage");

                        if(((streak == 10 && lives < 3) || (difference == 0 && lives < 3)) && flag_survival == 0) {             //life fragment
                            lives++;
                        }
                        else if(streak == 10 && difference == 0 && lives < 3 && flag_survival == 0) {
                            lives++;
                        }
                        else if(((streak == 20 && lives < 3) || (difference == 0 && lives < 3)) && flag_survival == 0) {
                            lives++;
                        }
                        else if(streak == 20 && difference == 0 && lives < 3 && flag_survival == 0) {
                            lives++;
                        }
                        
                        if(difference == 0 ){
                            bonus = 10;
                            bonusText.canvasRenderer.SetAlpha(1);
                            bonusText.text = "+" + (bonus).ToString();
                            bonusText.CrossFadeAlpha(0, 2, false);
                            imageDifference.Play("FadeDifferenceImageGold");
                        }

                        score += (streak + bonus);
                        ScoreFade.canvasRenderer.SetAlpha(1);
                        ScoreFade.text = "+" + (streak).ToString();
                        ScoreFade.CrossFadeAlpha(0, 2, false);
                        HitSourceClick.Play();

                        if(streak > h_streak){
                            h_streak = streak;
                        }
                    }
                    else{
                        streak = 0;
                        lives--;
                        MissSourceClick.Play();
                        imageDifference.Play("FadeDifferenceImageRed");
                    }

                }

                if(time_click >= 121){
                    // Example: a window opened at 121.02 gives back_time 121, so the target is
                    // 122. A tap at 121.95 gives -0.05, which is a hit at tolerance 0.1.
                    difference = (Mathf.Round(((time_click-(back_time+1)))*100))/ 100;
                    
                    if (difference >= -tolerance && difference <= tolerance){
                        streak += 1;
                        StreakFade.canvasRenderer.SetAlpha(1);
                        StreakFade.text = "+1";
                        StreakFade.CrossFadeAlpha(0, 2, false);
                        imageDifference.Play("FadeDifferenceImage");

                        if(((streak == 10 && lives < 3) || (difference == 0 && lives < 3)) && flag_survival == 0) {             //life fragment
                            lives++;
                        }
                        else if(streak == 10 && difference == 0 && lives < 3 && flag_survival == 0) {
                            lives++;
                        }
                        else if(((streak == 20 && lives < 3) || (difference == 0 && lives < 3)) && flag_survival == 0) {
                            lives++;
                        }
                        else if(streak == 20 && difference == 0 && lives < 3 && flag_survival == 0) {
                            lives++;
                        }
                        
                        if(difference == 0){
                            bonus = 10;
                            bonusText.canvasRenderer.SetAlpha(1);
                            bonusText.text = "+" + (bonus).ToString();
                            bonusText.CrossFadeAlpha(0, 2, false);
                            imageDifference.Play("FadeDifferenceImageGold");
                        }

                        score += (streak + bonus);
                        ScoreFade.canvasRenderer.SetAlpha(1);
                        ScoreFade.text = "+" + (streak).ToString();
                        ScoreFade.CrossFadeAlpha(0, 2, false);
                        HitSourceClick.Play();

                        if(streak > h_streak){
                            h_streak = streak;
                        }
                    }
                    else{
                        streak = 0;
                        lives--;
                        MissSourceClick.Play();
                        imageDifference.Play("FadeDifferenceImageRed");
                    }
                }
                }             
                }
                else{ 
                    //SPOILER ALVERT
                    if(!PlayerPrefs.HasKey("ee_1") && time_click > ee_1 - 0.1 && time_click < ee_1 + 0.1){
                        PlayerPrefs.SetInt("ee_1", 1);
                        EESource.Play();
                    }  
                    else if(!PlayerPrefs.HasKey("ee_2") &&time_click > ee_2 - 0.1 && time_click < ee_2 + 0.1){
                        PlayerPrefs.SetInt("ee_2", 1);
                        EESource.Play();
                    }  
                    else if(!PlayerPrefs.HasKey("ee_3") &&time_click > ee_3 - 0.1 && time_click < ee_3 + 0.1){
                        PlayerPrefs.SetInt("ee_3", 1);
                        EESource.Play();
                    }  
                    else if(!PlayerPrefs.HasKey("ee_4") &&time_click > ee_4 - 0.1 && time_click < ee_4 + 0.1){
                        PlayerPrefs.SetInt("ee_4", 1);
                        EESource.Play();
                    }
                    else{
                        // A tap with no open target, away from the easter times by 0.1 seconds or
                        // more, costs a life and clears the streak.
                        streak = 0;
                        lives--;
                        MissSourceClick.Play();
                    }
                    //SPOILER ALVERT (FIM)
                }
            }

            else{
                // The first tap starts the clock and sets no target. The first window opens about
                // 5 seconds later.
                flag_clock_on = 1;

                // In classic mode lives come straight from the "Lives" pref, so a pref of 1 makes
                // this a survival run.
                if(lives == 1){
                    flag_survival = 1;
                }
                initial_clock_time = Time.time;
                PlayerPrefs.SetInt("comecou", 1);
                PlayerPrefs.SetInt("MusicGamePlay", 1);

            }
        }

         // t is recomputed every frame, even before the clock starts, but it is only used inside
         // the flag_clock_on block below.
         t = Time.time - initial_clock_time;             //tempo atual

         if(flag_clock_on == 1){

        // Phase one runs on a 10-second cycle. Each check fires on any frame whose t falls within
        // 0.1 seconds after its mark, so it can fire on several frames in a row; the click_wasted
        // gates make each window open and close only once.
        if(t < 59){
            // Example: t = 10.25 gives (10.05 % 10) = 0.05, so frozen_clock_time becomes
            // Round(20.05) = 20.
            if((t-0.2) % 10 < 0.1){
                frozen_clock_time = (Mathf.Round (t - 0.2f + 10));    
            }  

            // Example: t = 15.03 gives (10.03 % 10) = 0.03, so back_time becomes 15 and the target
            // is 20. The t > 5.1 test leaves the first window to the else-if below, which sets
            // back_time to exactly 5.
            if(click_wasted == 1 && t > 5.1 && (t-5) % 10 < 0.1){
                 back_time = (Mathf.Round(t));
                 click_wasted = 0;
            } 
            else if(t > 4.9 && t < 5.1){
                back_time = 5;
                click_wasted = 0;
            }
            // Closes an unused window 1.5 seconds after its target. For the window opened at 15
            // (target 20), this fires at about 21.5 and takes a life. At 1.5 seconds it does
            // nothing, because click_wasted is still 1.
            if((t-1.5) % 10 < 0.1 && click_wasted == 0){
                click_wasted = 1;
                streak = 0;
                lives--;
                MissSourceClick.Play();
            }
        }

        // Phase two runs on a 5-second cycle. Windows open about 2.5 seconds past each multiple of
        // 5, such as 62.5 with back_time 62.5, and close at the next point 1.5 past a multiple of
        // 5, such as 66.5.
        if(t >= 59 && t < 119){
            if((t-0.2) % 5 < 0.1){
                frozen_clock_time = (Mathf.Round (t - 0.2f + 5));    
            }

            if((t-2.5) % 5 < 0.1 && click_wasted == 1 ){
                 back_time = (0.5f + Mathf.Floor(t));
                 click_wasted = 0;
            }

            if((t-1.5) % 5 < 0.1 && click_wasted == 0){
                click_wasted = 1;
                streak = 0;
                lives--;
                MissSourceClick.Play();
            }

        }

        // Phase three runs on a 2-second cycle. Windows open near each odd second and close near
        // 0.8 past the next even second; for example, open at 121, target 122, close at 122.8.
        if(t >= 119){
            if((t-0.2) % 2 < 0.1){
                frozen_clock_time = (Mathf.Round(t-0.2f + 2));  

                // The first step is tested against t, and the later steps against the last tap
                // time. Between the listed ranges, such as 180 to 210, tolerance keeps its
                // previous value.
                if(t >= 120 && t < 150){
                    tolerance = 0.1f;
                }
                else if(time_click >= 150 && time_click < 180){
                    tolerance = 0.08f;
                }
                else if(time_click >= 210 && time_click < 240){
                    tolerance = 0.06f;
                }
                else if(time_click >= 270 && time_click < 300){
                    tolerance = 0.05f;
                }
                else if(time_click >= 330 && time_click < 360){
                    tolerance = 0.04f;
                }
                else if(time_click >= 360){
                    tolerance = 0.03f;
                }

            }

            if((t-1) % 2 < 0.1 && click_wasted == 1 ){
                 back_time = (Mathf.Round(t));
                 click_wasted = 0;
            }

            if((t-0.8) % 2 < 0.1 && click_wasted == 0){
                click_wasted = 1;
                streak = 0;
                lives--;
                MissSourceClick.Play();
            }
        }

        // The run is complete at 900.1 seconds. The starting "Lives" pref picks the record set: 3
        // for classic, 1 for survival. Clock drawing has stopped, so timeDelay no longer moves and
        // the scene loads half a second later; the records are written again on each frame until
        // then.
        if(t >= 900.1){
            flag_end = 1;

            // H_Score holds this run's score and H_Score_Stats holds the best ever. newrecord
            // becomes 1 only when the best is beaten.
            if(PlayerPrefs.GetInt("Lives") == 3){
                PlayerPrefs.SetInt("H_Score", score);

                if(PlayerPrefs.GetInt("H_Score") > PlayerPrefs.GetInt("H_Score_Stats")){
                    PlayerPrefs.SetInt("H_Score_Stats", PlayerPrefs.GetInt("H_Score"));
                    PlayerPrefs.SetInt("newrecord", 1);
                }

                PlayerPrefs.SetInt("H_Streak", h_streak);

                if(PlayerPrefs.GetInt("H_Streak") > PlayerPrefs.GetInt("H_Streak_Stats")){ 
                    PlayerPrefs.SetInt("H_Streak_Stats", PlayerPrefs.GetInt("H_Streak"));
                }

                // A completed run records a time of exactly 900, not the frame's t.
                PlayerPrefs.SetFloat("H_Time", 900);


                if(PlayerPrefs.GetFloat("H_Time") > PlayerPrefs.GetFloat("H_Time_Stats")){
                    PlayerPrefs.SetFloat("H_Time_Stats", PlayerPrefs.GetFloat("H_Time"));
                }
            }

            if(PlayerPrefs.GetInt("Lives") == 1){
                PlayerPrefs.SetInt("H_Score_Survival", score);

                if(PlayerPrefs.GetInt("H_Score_Survival") > PlayerPrefs.GetInt("H_Score_Survival_Stats")){
                    PlayerPrefs.SetInt("H_Score_Survival_Stats", PlayerPrefs.GetInt("H_Score_Survival"));
                    PlayerPrefs.SetInt("newrecord", 1);
                }

                PlayerPrefs.SetInt("H_Streak_Survival", h_streak);

                if(PlayerPrefs.GetInt("H_Streak_Survival") > PlayerPrefs.GetInt("H_Streak_Survival_Stats")){ 
                    PlayerPrefs.SetInt("H_Streak_Survival_Stats", PlayerPrefs.GetInt("H_Streak_Survival"));
                }

                PlayerPrefs.SetFloat("H_Time_Survival", 900);


                if(PlayerPrefs.GetFloat("H_Time_Survival") > PlayerPrefs.GetFloat("H_Time_Survival_Stats")){
                    PlayerPrefs.SetFloat("H_Time_Survival_Stats", PlayerPrefs.GetFloat("H_Time_Survival"));
                }
            }

            if(Time.time - timeDelay >= 0.5){
                SceneManager.LoadScene("EndGame", LoadSceneMode.Single);
            }
        }

         // Running out of lives ends the run at once, but records are written and GameOver loads
         // only after the half-second delay. A "Lives" pref other than 3 or 1 writes no record and
         // loads no scene here.
         if(lives <= 0){
            flag_end = 1;
            
            if(Time.time - timeDelay >= 0.5){

                if(PlayerPrefs.GetInt("Lives") == 3){
                    PlayerPrefs.SetInt("H_Score", score);
                
                    if(PlayerPrefs.GetInt("H_Score") > PlayerPrefs.GetInt("H_Score_Stats")){
                        PlayerPrefs.SetInt("H_Score_Stats", PlayerPrefs.GetInt("H_Score"));
                        PlayerPrefs.SetInt("newrecord", 1);
                    }

                    PlayerPrefs.SetInt("H_Streak", h_streak);

                    if(PlayerPrefs.GetInt("H_Streak") > PlayerPrefs.GetInt("H_Streak_Stats")){ 
                        PlayerPrefs.SetInt("H_Streak_Stats", PlayerPrefs.GetInt("H_Streak"));
                    }
                    
                    // The time recorded is the elapsed clock time on the frame when the delay ran
                    // out, so it is at least half a second past the last life lost.
                    PlayerPrefs.SetFloat("H_Time", t);


                    if(PlayerPrefs.GetFloat("H_Time") > PlayerPrefs.GetFloat("H_Time_Stats")){
                        PlayerPrefs.SetFloat("H_Time_Stats", PlayerPrefs.GetFloat("H_Time"));
                    }

                    SceneManager.LoadScene("GameOver", LoadSceneMode.Single);
                }

                if(PlayerPrefs.GetInt("Lives") == 1){
                    PlayerPrefs.SetInt("H_Score_Survival", score);
                
                    if(PlayerPrefs.GetInt("H_Score_Survival") > PlayerPrefs.GetInt("H_Score_Survival_Stats")){
                        PlayerPrefs.SetInt("H_Score_Survival_Stats", PlayerPrefs.GetInt("H_Score_Survival"));
                        PlayerPrefs.SetInt("newrecord", 1);
                    }

                    PlayerPrefs.SetInt("H_Streak_Survival", h_streak);

                    if(PlayerPrefs.GetInt("H_Streak_Survival") > PlayerPrefs.GetInt("H_Streak_Survival_Stats")){ 
                        PlayerPrefs.SetInt("H_Streak_Survival_Stats", PlayerPrefs.GetInt("H_Streak_Survival"));
                    }

                    PlayerPrefs.SetFloat("H_Time_Survival", t);


                    if(PlayerPrefs.GetFloat("H_Time_Survival") > PlayerPrefs.GetFloat("H_Time_Survival_Stats")){
                        PlayerPrefs.SetFloat("H_Time_Survival_Stats", PlayerPrefs.GetFloat("H_Time_Survival"));
                    }

                    SceneManager.LoadScene("GameOver", LoadSceneMode.Single);
                }
            }
         }

         // Both ends of a run, the last life lost and the completion, check the achievements once
         // the half-second delay has passed.
         if(flag_end == 1){
            // Streak thresholds are 15, 30 and 45; score thresholds are 200, 500, 1000, 1500 and
            // 2000; time thresholds are 120 to 360 seconds, measured by t on that frame. Some of
            // them also set NewBackground, and each adds one to both the local and the persisted
            // achievement count.
            if(Time.time - timeDelay >= 0.5){
                    // These checks still run in the frame that asked for GameOver or EndGame,
                    // because Unity switches scenes only after the current frame. HasKey keeps each
                    // achievement from counting twice.
                    if(h_streak >= 15 && !PlayerPrefs.HasKey("H_StreakAchievements1")){
                       achievements += 1; 
                       PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_StreakAchievements1", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                        PlayerPrefs.SetInt("NewBackground", 1);
                    }
                    if(h_streak >= 30 && !PlayerPrefs.HasKey("H_StreakAchievements2")){
                        achievements += 1;
                        PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_StreakAchievements2", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                    }
                    if(h_streak >= 45 && !PlayerPrefs.HasKey("H_StreakAchievements3")){
                        achievements += 1;
                        PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_StreakAchievements3", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                    }
                    if(score >= 200 && !PlayerPrefs.HasKey("H_ScoreAchievements1")){
                        achievements += 1;
                        PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_ScoreAchievements1", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                    }
                    if(score >= 500 && !PlayerPrefs.HasKey("H_ScoreAchievements2")){ 
                        achievements += 1;
                        PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_ScoreAchievements2", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                        PlayerPrefs.SetInt("NewBackground", 1);
                    }
                    if(score >= 1000 && !PlayerPrefs.HasKey("H_ScoreAchievements3")){ 
                        achievements += 1;
                        PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_ScoreAchievements3", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                    }
                    if(score >= 1500 && !PlayerPrefs.HasKey("H_ScoreAchievements4")){ 
                        achievements += 1;
                        PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_ScoreAchievements4", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                        PlayerPrefs.SetInt("NewBackground", 1);
                    }
                    if(score >= 2000 && !PlayerPrefs.HasKey("H_ScoreAchievements5")){ 
                        achievements += 1;
                        PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_ScoreAchievements5", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                    }
                    if(t >= 120 && !PlayerPrefs.HasKey("H_timeAchievements1")){ 
                        achievements += 1;
                        PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_timeAchievements1", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                    }
                    if(t >= 180 && !PlayerPrefs.HasKey("H_timeAchievements2")){ 
                        achievements += 1;
                        PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_timeAchievements2", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                    }
                    if(t >= 240 && !PlayerPrefs.HasKey("H_timeAchievements3")){ 
                        achievements += 1;
                        PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_timeAchievements3", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                    }
                    if(t >= 300 && !PlayerPrefs.HasKey("H_timeAchievements4")){ 
                        achievements += 1;
                        PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_timeAchievements4", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                    }
                    if(t >= 360 && !PlayerPrefs.HasKey("H_timeAchievements5")){ 
                        achievements += 1;
                        PlayerPrefs.SetInt("achievements", PlayerPrefs.GetInt("achievements")+1);
                        PlayerPrefs.SetInt("H_timeAchievements5", 1);
                        PlayerPrefs.SetInt("NewAchievement", 1);
                        PlayerPrefs.SetInt("NewBackground", 1);
                    }
            }
        }

        // The clock text is drawn only while the run is live, so it freezes at the last value
        // shown before the end.
        if(flag_end == 0){    
        // The cast binds before the division, so this is ((int)t) / 3600. Example: t = 75.456
        // gives hours "00", minutes 75 / 60 % 60 = 1 as "01", and seconds "15.46".
        if((int)t/3600 < 10){
            hours = "0" + ((int)t/3600).ToString();
        }
        else{
            hours = ((int)t/3600).ToString();
        }
        if((int)t/60%60 < 10){
            minutes =  "0" + ((int)t/60%60).ToString();
        }
        else{
            minutes = ((int)t/60%60).ToString();
        }
        // The rounded value is compared, so 9.996 seconds, which formats as "10.00", gets no extra
        // leading zero.
        if(System.Math.Round(t%60, 2) < 10){
            seconds = "0" + (t %60).ToString("f2");
        }
        else{ 
            seconds =  (t%60).ToString("f2");
        }
            
        chronometerText.text = hours.Replace("0", "O") + ":" + minutes.Replace("0", "O") + ":" + seconds.Replace("0", "O"); 
        
        // This is updated only while the text is drawn, which is what lets the half-second delay
        // after flag_end count from the end of the run.
        timeDelay = Time.time;

        }
    }
        }

        // The tutorial branch uses only the 10-second cycle. It has no easter checks and never
        // gives a life back, and it marks each hit and miss in the hitclick and missclick prefs.
        // It stops the clock at 20.1 seconds instead of loading a scene.
        if(!PlayerPrefs.HasKey("tutorial") || (PlayerPrefs.HasKey("tutorial") && PlayerPrefs.GetInt("tutorial") == 0)){
        
        //TUTORIAL MODE
       if(chronometerButton.clicked == 1){          // Verifica se o botão de backtime foi clicado
            
            chronometerButton.clicked = 0;

            if(flag_clock_on == 1){
                time_click = Time.time - initial_clock_time;  //tempo em que o botão foi clickado

                if(click_wasted == 0){
                    // Unlike classic mode, the target is used at once, with no easter check first.
                    click_wasted = 1;

                bonus = 0;

         // A tap on an open target at 21 seconds or later is neither a hit nor a miss here.
         if(time_click < 21)
        { 
            // Same rounding as in classic mode. A tap at 9.97 against target 10 gives -0.03, which
            // is a hit.
            difference = (Mathf.Round(((time_click-(back_time+5)))*100))/ 100;
                    
            if (difference >= -tolerance && difference <= tolerance){
            PlayerPrefs.SetInt("hitclick", 1);
            streak += 1;
            StreakFade.canvasRenderer.SetAlpha(1);
            StreakFade.text = "+1";
            StreakFade.CrossFadeAlpha(0, 2, false);
            imageDifference.Play("FadeDifferenceImage");

            if(difference == 0){
            bonus = 10;
            bonusText.canvasRenderer.SetAlpha(1);
            bonusText.text = "+" + (bonus).ToString();
            bonusText.CrossFadeAlpha(0, 2, false);
            imageDifference.Play("FadeDifferenceImageGold");
            }

            score += streak + (bonus);
            ScoreFade.canvasRenderer.SetAlpha(1);
            ScoreFade.text = "+" + (streak).ToString();
            ScoreFade.CrossFadeAlpha(0, 2, false);
            HitSourceClick.Play();

            if(streak > h_streak){
                h_streak = streak;
            }
            }
           else{
            PlayerPrefs.SetInt("missclick", 1);
            streak = 0;
            lives--;
            MissSourceClick.Play();
            imageDifference.Play("FadeDifferenceImageRed");
            }
        }
         }
        else{
                    // A tap with no open target is a miss: it sets missclick, clears the streak
                    // and takes a life.
                    PlayerPrefs.SetInt("missclick", 1);
                    streak = 0;
                    lives--;
                    MissSourceClick.Play();
                }
            }

            else{
                // The tutorial always starts with 3 lives from Start, so survival is set here only
                // if Start gave a lower value.
                flag_clock_on = 1;
                if(lives == 1){
                    flag_survival = 1;
                }
                PlayerPrefs.SetInt("comecou", 1);
                initial_clock_time = Time.time;
                PlayerPrefs.SetInt("MusicGamePlay", 1);
                
            }
        }

         t = Time.time - initial_clock_time;             //tempo atual

         if(flag_clock_on == 1){

        // The same 10-second schedule as classic phase one. Windows open at 5 and 15 seconds and
        // close unused at 11.5 and 21.5.
        if(t < 29){
            if((t-0.2) % 10 < 0.1){
                frozen_clock_time = (Mathf.Round (t - 0.2f + 10));    
            }  

            if(click_wasted == 1 && t > 5.1 && (t-5) % 10 < 0.1){
                 back_time = (Mathf.Round(t));
                 click_wasted = 0;
            } 
            else if(t > 4.9 && t < 5.1){
                back_time = 5;
                click_wasted = 0;
            }
            if((t-1.5) % 10 < 0.1 && click_wasted == 0){
                click_wasted = 1;
                streak = 0;
                lives--;
                PlayerPrefs.SetInt("missclick", 1);
                MissSourceClick.Play();
            }
        }

        // The tutorial stops at 20.1 seconds by clearing flag_clock_on, which also stops the
        // schedule and the clock text. Hit and miss sounds are muted, and flag_end is set only in
        // PlayerPrefs.
        if(t >= 20.1){
            flag_clock_on = 0;
            HitSourceClick.volume = 0f;
            MissSourceClick.volume = 0f;

            PlayerPrefs.SetInt("MusicOnGame2", 1);
            PlayerPrefs.SetInt("flag_end", 1);
        }

        // Exactly 0 lives ends the tutorial in the same way, with the gameover pref set instead of
        // flag_end. No scene is loaded from here.
        if(lives == 0){
            PlayerPrefs.SetInt("gameover", 1);
            flag_clock_on = 0;
            HitSourceClick.volume = 0f;
            MissSourceClick.volume = 0f;

            PlayerPrefs.SetInt("MusicOnGame2", 1);
        }

        // The same clock formatting as in classic mode. The local flag_end is never set in the
        // tutorial, so this draws on every frame while the clock runs.
        if(flag_end == 0){    
        if((int)t/3600 < 10){
            hours = "0" + ((int)t/3600).ToString();
        }
        else{
            hours = ((int)t/3600).ToString();
        }
        if((int)t/60%60 < 10){
            minutes =  "0" + ((int)t/60%60).ToString();
        }
        else{
            minutes = ((int)t/60%60).ToString();
        }
        if(System.Math.Round(t%60, 2) < 10){
            seconds = "0" + (t %60).ToString("f2");
        }
        else{ 
            seconds =  (t%60).ToString("f2");
        }

        chronometerText.text = hours.Replace("0", "O") + ":" + minutes.Replace("0", "O") + ":" + seconds.Replace("0", "O"); 
        
        }
        }
    }
    } 
}
