using UnityEngine;

/// <summary>
/// Moves the survival panel in step with MenuPanelToTheLeftAnimation and reads the same
/// "MenuScene1" flag.
/// </summary>
public class MenuSurvivalPanel : MonoBehaviour
{
    public Animator menuTransition;

    // Start is called before the first frame update
    void Start()
    {
        menuTransition = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("clickedSurvivalTransition2") == 1 || Swipe.Instance.IsSwiping(SwipeDirection.Right))
        {
            // As in MenuPanelToTheLeftAnimation, a request made on the first screen is dropped.
            PlayerPrefs.SetInt("clickedSurvivalTransition2", 0);
            if (PlayerPrefs.GetInt("MenuScene1") != 1)
            {
                menuTransition.Play("MenuSurvivalPanelToTheLeftClicked");
                // The return skips the left check in the same frame, so one swipe never plays both
                // animations.
                return;
            }
        }

        if (PlayerPrefs.GetInt("clickedTransition2") == 1 || Swipe.Instance.IsSwiping(SwipeDirection.Left))
        {
            menuTransition.Play("MenuSurvivalPanelToTheLeft");
            PlayerPrefs.SetInt("clickedTransition2", 0);
            PlayerPrefs.SetInt("MenuScene1", 0);
        }
    }
}
