using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Tutorial steps run on PlayerPrefs flags set elsewhere. count: 0-3 are arrow messages, 4 waits
/// for "comecou", 5 is playing, 6 is ended.
/// </summary>
public class TutorialFlag : MonoBehaviour
{
    public GameObject tapButton, instructions, toleranceBox, frozenClockBox, differenceBox, arrow, otherinstructions,restart,TutorialTitle, LastInstrution;
    public TextMeshProUGUI InstructionsText, otherInstructionsText;
    int count;
    // Start is called before the first frame update
    void Awake()
    {
        //if the tutorial was already done, go straight to the menu
        if (PlayerPrefs.GetInt("tutorial") == 1)
        {
            PlayerPrefs.SetInt("bannershow", 0);
            PlayerPrefs.SetInt("clickedReturn2", 0);
            SceneManager.LoadScene("Menu");
        }
        else
        {
            //create flags
            PlayerPrefs.SetInt("flag_end", 0);
            // Reset so a leftover value from an earlier run cannot show feedback on the first
            // frame.
            PlayerPrefs.SetInt("missclick", 0);
            PlayerPrefs.SetInt("hitclick", 0);
            PlayerPrefs.SetInt("gameover", 0);
            //set text
            InstructionsText.text = "This is a quick tutorial of the game! Tap the arrow to continue.";
            //set our count to 0
            count = 0;
        }
    }
    
    void Start()
    {
        AdManager.Instance.removeBanner();
    }

    // Update is called once per frame
    void Update()
    {
        //first message back
        if (PlayerPrefs.GetInt("arrowClicked") == 1 && count == 0)
        {
            InstructionsText.text = "The objective of the game is to tap the screen at the specified time.";
            frozenClockBox.SetActive(true);
            count++;
            TutorialTitle.SetActive(false);
            // Clearing the flag here stops the next block, which now sees count 1, from firing in
            // the same frame. One tap moves exactly one step.
            PlayerPrefs.SetInt("arrowClicked", 0);
        }
        //second message back
        if (PlayerPrefs.GetInt("arrowClicked") == 1 && count == 1)
        {
            frozenClockBox.SetActive(false);
            InstructionsText.text = "The margin of error is specified above the tap time.";
            count++;
            toleranceBox.SetActive(true);
            PlayerPrefs.SetInt("arrowClicked", 0);
        }
        //third message back
        if (PlayerPrefs.GetInt("arrowClicked") == 1 && count == 2)
        {
            toleranceBox.SetActive(false);
            InstructionsText.text = "The difference between your tap and the tap time is specified below the tap time.";
            count++;
            differenceBox.SetActive(true);
            PlayerPrefs.SetInt("arrowClicked", 0);
        }
        //fourth and last message back
        if (PlayerPrefs.GetInt("arrowClicked") == 1 && count == 3)
        {
            differenceBox.SetActive(false);
            count++;
            //hide the instructions and show the last instruction
            tapButton.SetActive(false);
            arrow.SetActive(false);
            instructions.SetActive(false);
            LastInstrution.SetActive(true);
            PlayerPrefs.SetInt("arrowClicked", 0);
        }
        // Runs once, because count moves past 4.
        if (PlayerPrefs.GetInt("comecou") == 1 && count == 4)
        {
            count++;
            LastInstrution.SetActive(false);
        }
        //when the tutorial ends, change the text
        if (PlayerPrefs.GetInt("flag_end") == 1)
        {
            tapButton.SetActive(true);
            instructions.SetActive(true);
            otherinstructions.SetActive(false);
            restart.SetActive(true);
            InstructionsText.text = "The tutorial has ended! Tap the skip button to go to the game or the restart button to do the tutorial again!";
            PlayerPrefs.SetInt("flag_end", 0);
            // count 6 stops further miss messages. Hit messages still show.
            count = 6;
        }
        //if game over change text and iwont display any additional messages
        if (PlayerPrefs.GetInt("gameover") == 1)
        {
            instructions.SetActive(true);
            tapButton.SetActive(true);
            otherinstructions.SetActive(false);
            restart.SetActive(true);
            InstructionsText.text = "You are out of lives! Tap the skip button to go to the game or the restart button to do the tutorial again!";
            PlayerPrefs.SetInt("gameover", 0);
            count = 6;
        }
        //if he hits the circle, show the inscription and make it transparent
        if (PlayerPrefs.GetInt("hitclick") == 1)
        {
            otherinstructions.SetActive(true);
            // The previous CrossFadeAlpha left the alpha at 0, so it is reset to full before the
            // new 2 second fade.
            otherInstructionsText.canvasRenderer.SetAlpha(1.0f);
            otherInstructionsText.text = "You hit it!";
            otherInstructionsText.CrossFadeAlpha(0f, 2f, false);
            PlayerPrefs.SetInt("hitclick", 0);
        }
        //but only show this if he is not on the instructrions
        if (PlayerPrefs.GetInt("missclick") == 1 && count != 6)
        {
            // The check on count keeps a miss from replacing the end or out-of-lives text.
            otherinstructions.SetActive(true);
            otherInstructionsText.canvasRenderer.SetAlpha(1.0f);
            otherInstructionsText.text = "You missed it!";
            otherInstructionsText.CrossFadeAlpha(0f, 2f, false);
            PlayerPrefs.SetInt("missclick", 0);
        }
    }
}
