/*
 * Shows which color themes are unlocked and which one is chosen, keeping the choice in the
 * PlayerPrefs key Reward as 1 purple, 2 red, 3 yellow, 4 green or 5 blue. Start puts a lock over
 * each color whose achievement key is not 1 and activates the chosen color's play buttons and
 * arrows. The click handlers only store a new Reward value. Update reads it every frame, switching
 * on that color's marker, background, play buttons and arrows and switching off every other
 * color's. A Reward of 0 or outside 1 to 5 matches no branch, so nothing is changed.
 */
using UnityEngine;

public class RewardsUnlockedAndChosen : MonoBehaviour
{


    /// <summary>
    /// Each color has a Lock overlay, a Blank placeholder, a Chosen marker and a background. Purple
    /// has only the marker and background here, and Start gives it no lock check, so this code
    /// never locks it.
    /// </summary>
    public GameObject colorYellowLock;
    public GameObject colorYellowChosen;
    public GameObject colorPurpleChosen;
    public GameObject yellowBackground;
    public GameObject purpleBackground;
    public GameObject colorYellowBlank;
    public GameObject colorRedLock;
    public GameObject colorRedChosen;
    public GameObject RedBackground;
    public GameObject colorRedBlank;
    public GameObject colorGreenLock;
    public GameObject colorGreenChosen;
    public GameObject GreenBackground;
    public GameObject colorGreenBlank;



    /// <summary>
    /// There is one classic and one survival play button per color. Once Reward holds 1 to 5, only
    /// the chosen color's pair is active.
    /// </summary>
    public GameObject playClassicPurple;
    public GameObject playSurvivalPurple;

    public GameObject playClassicGreen;
    public GameObject playSurvivalGreen;

    public GameObject playClassicYellow;
    public GameObject playSurvivalYellow;

    public GameObject playClassicRed;
    public GameObject playSurvivalRed;

    /// <summary>
    /// There is one right and left arrow pair per color, switched together with that color's play
    /// buttons.
    /// </summary>
    public GameObject rightButtonPurple;
    public GameObject leftButtonPurple;

    public GameObject rightButtonRed;
    public GameObject leftButtonRed;
  
    public GameObject rightButtonGreen;
    public GameObject leftButtonGreen;

    public GameObject rightButtonYellow;
    public GameObject leftButtonYellow;



    /// <summary>
    /// Blue's objects are declared apart from the rest, but every branch of Start and Update sets
    /// them just as it sets the other colors' objects.
    /// </summary>
    public GameObject colorBlueLock;
    public GameObject colorBlueChosen;

    public GameObject blueBackground;
    public GameObject colorBlueBlank;

    public GameObject playClassicBlue;
    public GameObject playSurvivalBlue;

    public GameObject rightButtonBlue;
    public GameObject leftButtonBlue;





    // Start is called before the first frame update
    void Start()
    {






        // Each color unlocks on its own achievement key: red on H_StreakAchievements1, yellow on
        // H_ScoreAchievements4, green on H_timeAchievements5 and blue on H_ScoreAchievements2.
        // These are the same keys ReturnButtonAchievements reads for its streak15, score1500,
        // time360 and score600 marks. Only a stored 1 counts, and a missing key reads 0, so on a
        // fresh install all four colors show the lock. Locks are only turned on here, so an
        // unlocked color relies on the scene leaving its lock off and its blank on.
        if (PlayerPrefs.GetInt("H_StreakAchievements1") != 1)
        {
            colorRedLock.SetActive(true);
            colorRedBlank.SetActive(false);
        }


        if (PlayerPrefs.GetInt("H_ScoreAchievements4") != 1)
        {
            colorYellowLock.SetActive(true);
            colorYellowBlank.SetActive(false);
        }

        if (PlayerPrefs.GetInt("H_timeAchievements5") != 1)
        {
            colorGreenLock.SetActive(true);
            colorGreenBlank.SetActive(false);
        }

        if (PlayerPrefs.GetInt("H_ScoreAchievements2") != 1)
        {
            colorBlueLock.SetActive(true);
            colorBlueBlank.SetActive(false);
        }

        // These blocks switch only play buttons and arrows; the Chosen markers and backgrounds
        // wait for the first Update. With Reward unset or outside 1 to 5, no block runs and every
        // one of these objects keeps its scene state.
        if (PlayerPrefs.GetInt("Reward") == 1)
        {

            playClassicRed.SetActive(false);
            playSurvivalRed.SetActive(false);

            playClassicGreen.SetActive(false);
            playSurvivalGreen.SetActive(false);

            playClassicYellow.SetActive(false);
            playSurvivalYellow.SetActive(false);

            playClassicPurple.SetActive(true);
            playSurvivalPurple.SetActive(true);
            rightButtonPurple.SetActive(true);
            leftButtonPurple.SetActive(true);

            rightButtonRed.SetActive(false);
            leftButtonRed.SetActive(false);

            rightButtonGreen.SetActive(false);
            leftButtonGreen.SetActive(false);

            rightButtonYellow.SetActive(false);
            leftButtonYellow.SetActive(false);


            playClassicBlue.SetActive(false);
            playSurvivalBlue.SetActive(false);

            rightButtonBlue.SetActive(false);
            leftButtonBlue.SetActive(false);





        }


        // Each block turns one color's four objects on and the other sixteen off. A new color must
        // be added to all five blocks here and in Update, or its objects keep whatever state they
        // had when another color is chosen. Reward 2 selects the red set.
        if (PlayerPrefs.GetInt("Reward") == 2)
        {
            playClassicRed.SetActive(true);
            playSurvivalRed.SetActive(true);

            playClassicGreen.SetActive(false);
            playSurvivalGreen.SetActive(false);

            playClassicYellow.SetActive(false);
            playSurvivalYellow.SetActive(false);

            playClassicPurple.SetActive(false);
            playSurvivalPurple.SetActive(false);

            rightButtonPurple.SetActive(false);
            leftButtonPurple.SetActive(false);

            rightButtonRed.SetActive(true);
            leftButtonRed.SetActive(true);

            rightButtonGreen.SetActive(false);
            leftButtonGreen.SetActive(false);

            rightButtonYellow.SetActive(false);
            leftButtonYellow.SetActive(false);

            playClassicBlue.SetActive(false);
            playSurvivalBlue.SetActive(false);

            rightButtonBlue.SetActive(false);
            leftButtonBlue.SetActive(false);

        }

        // Reward 3 selects the yellow set.
        if (PlayerPrefs.GetInt("Reward") == 3)
        {

            playClassicRed.SetActive(false);
            playSurvivalRed.SetActive(false);

            playClassicGreen.SetActive(false);
            playSurvivalGreen.SetActive(false);

            playClassicYellow.SetActive(true);
            playSurvivalYellow.SetActive(true);

            playClassicPurple.SetActive(false);
            playSurvivalPurple.SetActive(false);

            rightButtonPurple.SetActive(false);
            leftButtonPurple.SetActive(false);

            rightButtonRed.SetActive(false);
            leftButtonRed.SetActive(false);

            rightButtonGreen.SetActive(false);
            leftButtonGreen.SetActive(false);

            rightButtonYellow.SetActive(true);
            leftButtonYellow.SetActive(true);

            playClassicBlue.SetActive(false);
            playSurvivalBlue.SetActive(false);

            rightButtonBlue.SetActive(false);
            leftButtonBlue.SetActive(false);

        }

        // Reward 4 selects the green set.
        if (PlayerPrefs.GetInt("Reward") == 4)
        {

            playClassicRed.SetActive(false);
            playSurvivalRed.SetActive(false);

            playClassicGreen.SetActive(true);
            playSurvivalGreen.SetActive(true);

            playClassicYellow.SetActive(false);
            playSurvivalYellow.SetActive(false);

            playClassicPurple.SetActive(false);
            playSurvivalPurple.SetActive(false);

            rightButtonPurple.SetActive(false);
            leftButtonPurple.SetActive(false);

            rightButtonRed.SetActive(false);
            leftButtonRed.SetActive(false);

            rightButtonGreen.SetActive(true);
            leftButtonGreen.SetActive(true);

            rightButtonYellow.SetActive(false);
            leftButtonYellow.SetActive(false);

            playClassicBlue.SetActive(false);
            playSurvivalBlue.SetActive(false);

            rightButtonBlue.SetActive(false);
            leftButtonBlue.SetActive(false);

        }

        // Reward 5 selects the blue set.
        if (PlayerPrefs.GetInt("Reward") == 5)
        {

            playClassicRed.SetActive(false);
            playSurvivalRed.SetActive(false);

            playClassicGreen.SetActive(false);
            playSurvivalGreen.SetActive(false);

            playClassicYellow.SetActive(false);
            playSurvivalYellow.SetActive(false);

            playClassicPurple.SetActive(false);
            playSurvivalPurple.SetActive(false);

            rightButtonPurple.SetActive(false);
            leftButtonPurple.SetActive(false);

            rightButtonRed.SetActive(false);
            leftButtonRed.SetActive(false);

            rightButtonGreen.SetActive(false);
            leftButtonGreen.SetActive(false);

            rightButtonYellow.SetActive(false);
            leftButtonYellow.SetActive(false);

            playClassicBlue.SetActive(true);
            playSurvivalBlue.SetActive(true);

            rightButtonBlue.SetActive(true);
            leftButtonBlue.SetActive(true);

        }



    }





    /// <summary>
    /// The handlers only store the choice and switch no objects; the next Update that runs applies
    /// it. The value stays in PlayerPrefs for later scenes and sessions. For example, onClickYellow
    /// stores 3. Update then activates colorYellowChosen, yellowBackground, both yellow play
    /// buttons and both yellow arrows, and deactivates the other colors' objects.
    /// </summary>
    public void onClickPurple()
    {
        PlayerPrefs.SetInt("Reward", 1);
    }

    public void onClickRed()
    {
        PlayerPrefs.SetInt("Reward", 2);
    }

    public void onClickYellow()
    {
        PlayerPrefs.SetInt("Reward", 3);
    }

    public void onClickGreen()
    {
        PlayerPrefs.SetInt("Reward", 4);
    }

    public void onClickBlue()
    {
        PlayerPrefs.SetInt("Reward", 5);
    }







    /// <summary>
    /// The choice is reapplied on every frame, not only when it changes. A Reward written by any
    /// script therefore takes effect on the next Update, and any of these objects switched
    /// elsewhere is set back to match. The blocks are separate ifs, but nothing in them writes
    /// Reward and it holds one value, so at most one block runs per frame.
    /// </summary>
    void Update()
    {

        // Besides Start's objects, each block also sets the five Chosen markers and five
        // backgrounds, 30 objects in all: the chosen color's six on and the other 24 off. Reward 1
        // is purple.
        if (PlayerPrefs.GetInt("Reward") == 1)
        {
            colorPurpleChosen.SetActive(true);
            purpleBackground.SetActive(true);

            colorRedChosen.SetActive(false);
            RedBackground.SetActive(false);
            
            colorYellowChosen.SetActive(false);
            yellowBackground.SetActive(false);
            
            colorGreenChosen.SetActive(false);
            GreenBackground.SetActive(false);

            playClassicRed.SetActive(false);
            playSurvivalRed.SetActive(false);

            playClassicGreen.SetActive(false);
            playSurvivalGreen.SetActive(false);

            playClassicYellow.SetActive(false);
            playSurvivalYellow.SetActive(false);

            playClassicPurple.SetActive(true);
            playSurvivalPurple.SetActive(true);
            rightButtonPurple.SetActive(true);
            leftButtonPurple.SetActive(true);

            rightButtonRed.SetActive(false);
            leftButtonRed.SetActive(false);

            rightButtonGreen.SetActive(false);
            leftButtonGreen.SetActive(false);

            rightButtonYellow.SetActive(false);
            leftButtonYellow.SetActive(false);

            playClassicBlue.SetActive(false);
            playSurvivalBlue.SetActive(false);

            rightButtonBlue.SetActive(false);
            leftButtonBlue.SetActive(false);



            // Each block ends with blue's marker and background, so no color's marker or
            // background is left over from the previous choice.
            colorBlueChosen.SetActive(false);
            blueBackground.SetActive(false);



        }


        // Reward 2 turns red's marker, background, play buttons and arrows on.
        if (PlayerPrefs.GetInt("Reward") == 2)
        {
            colorRedChosen.SetActive(true);
            RedBackground.SetActive(true);

            colorPurpleChosen.SetActive(false);
            purpleBackground.SetActive(false);

            colorYellowChosen.SetActive(false);
            yellowBackground.SetActive(false);

            colorGreenChosen.SetActive(false);
            GreenBackground.SetActive(false);

            playClassicRed.SetActive(true);
            playSurvivalRed.SetActive(true);

            playClassicGreen.SetActive(false);
            playSurvivalGreen.SetActive(false);

            playClassicYellow.SetActive(false);
            playSurvivalYellow.SetActive(false);

            playClassicPurple.SetActive(false);
            playSurvivalPurple.SetActive(false);

            rightButtonPurple.SetActive(false);
            leftButtonPurple.SetActive(false);

            rightButtonRed.SetActive(true);
            leftButtonRed.SetActive(true);

            rightButtonGreen.SetActive(false);
            leftButtonGreen.SetActive(false);

            rightButtonYellow.SetActive(false);
            leftButtonYellow.SetActive(false);

            playClassicBlue.SetActive(false);
            playSurvivalBlue.SetActive(false);

            rightButtonBlue.SetActive(false);
            leftButtonBlue.SetActive(false);

            colorBlueChosen.SetActive(false);
            blueBackground.SetActive(false);

        }

        // Reward 3 turns yellow's six objects on.
        if (PlayerPrefs.GetInt("Reward") == 3)
        {

            colorRedChosen.SetActive(false);
            RedBackground.SetActive(false);

            colorPurpleChosen.SetActive(false);
            purpleBackground.SetActive(false);

            colorYellowChosen.SetActive(true);
            yellowBackground.SetActive(true);

            colorGreenChosen.SetActive(false);
            GreenBackground.SetActive(false);

            playClassicRed.SetActive(false);
            playSurvivalRed.SetActive(false);

            playClassicGreen.SetActive(false);
            playSurvivalGreen.SetActive(false);

            playClassicYellow.SetActive(true);
            playSurvivalYellow.SetActive(true);

            playClassicPurple.SetActive(false);
            playSurvivalPurple.SetActive(false);

            rightButtonPurple.SetActive(false);
            leftButtonPurple.SetActive(false);

            rightButtonRed.SetActive(false);
            leftButtonRed.SetActive(false);

            rightButtonGreen.SetActive(false);
            leftButtonGreen.SetActive(false);

            rightButtonYellow.SetActive(true);
            leftButtonYellow.SetActive(true);

            playClassicBlue.SetActive(false);
            playSurvivalBlue.SetActive(false);

            rightButtonBlue.SetActive(false);
            leftButtonBlue.SetActive(false);

            colorBlueChosen.SetActive(false);
            blueBackground.SetActive(false);

        }

        // Reward 4 turns green's six objects on.
        if (PlayerPrefs.GetInt("Reward") == 4)
        {

            colorRedChosen.SetActive(false);
            RedBackground.SetActive(false);

            colorPurpleChosen.SetActive(false);
            purpleBackground.SetActive(false);

            colorYellowChosen.SetActive(false);
            yellowBackground.SetActive(false);

            colorGreenChosen.SetActive(true);
            GreenBackground.SetActive(true);

            playClassicRed.SetActive(false);
            playSurvivalRed.SetActive(false);

            playClassicGreen.SetActive(true);
            playSurvivalGreen.SetActive(true);

            playClassicYellow.SetActive(false);
            playSurvivalYellow.SetActive(false);

            playClassicPurple.SetActive(false);
            playSurvivalPurple.SetActive(false);

            rightButtonPurple.SetActive(false);
            leftButtonPurple.SetActive(false);

            rightButtonRed.SetActive(false);
            leftButtonRed.SetActive(false);

            rightButtonGreen.SetActive(true);
            leftButtonGreen.SetActive(true);

            rightButtonYellow.SetActive(false);
            leftButtonYellow.SetActive(false);

            playClassicBlue.SetActive(false);
            playSurvivalBlue.SetActive(false);

            rightButtonBlue.SetActive(false);
            leftButtonBlue.SetActive(false);

            colorBlueChosen.SetActive(false);
            blueBackground.SetActive(false);

        }

        // Reward 5 turns blue's six objects on.
        if (PlayerPrefs.GetInt("Reward") == 5)
        {

            colorRedChosen.SetActive(false);
            RedBackground.SetActive(false);

            colorPurpleChosen.SetActive(false);
            purpleBackground.SetActive(false);

            colorYellowChosen.SetActive(false);
            yellowBackground.SetActive(false);

            colorGreenChosen.SetActive(false);
            GreenBackground.SetActive(false);

            playClassicRed.SetActive(false);
            playSurvivalRed.SetActive(false);

            playClassicGreen.SetActive(false);
            playSurvivalGreen.SetActive(false);

            playClassicYellow.SetActive(false);
            playSurvivalYellow.SetActive(false);

            playClassicPurple.SetActive(false);
            playSurvivalPurple.SetActive(false);

            rightButtonPurple.SetActive(false);
            leftButtonPurple.SetActive(false);

            rightButtonRed.SetActive(false);
            leftButtonRed.SetActive(false);

            rightButtonGreen.SetActive(false);
            leftButtonGreen.SetActive(false);

            rightButtonYellow.SetActive(false);
            leftButtonYellow.SetActive(false);

            playClassicBlue.SetActive(true);
            playSurvivalBlue.SetActive(true);

            rightButtonBlue.SetActive(true);
            leftButtonBlue.SetActive(true);

            // Only this block turns blue's marker and background on; each of the other four blocks
            // turns them off.
            colorBlueChosen.SetActive(true);
            blueBackground.SetActive(true);
        }



    }
}
