using UnityEngine;

/// <summary>
/// Slides the main menu panel, with flags in PlayerPrefs used as one-frame messages between
/// scripts.
/// </summary>
public class MenuPanelToTheLeftAnimation : MonoBehaviour
{

    public Animator menuTransition;

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("MenuScene1", 1);

        menuTransition = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        // Flags are cleared after use so that a tap triggers the animation only once.
        if (PlayerPrefs.GetInt("clickedTransition") == 1 || Swipe.Instance.IsSwiping(SwipeDirection.Left))
        {
            menuTransition.Play("MenuToLeft");
            PlayerPrefs.SetInt("clickedTransition", 0);
            // Zero marks that the menu has left its first screen, which allows the slide back to
            // the right.
            PlayerPrefs.SetInt("MenuScene1", 0);
        }

        else if (PlayerPrefs.GetInt("clickedSurvivalTransition") == 1 || Swipe.Instance.IsSwiping(SwipeDirection.Right))
        {

            // While still on the first screen there is nothing to the right, so the request is
            // dropped; kept, it would slide the panel back the frame after it moves left.
            PlayerPrefs.SetInt("clickedSurvivalTransition", 0);
            if (PlayerPrefs.GetInt("MenuScene1") != 1)
            {
                menuTransition.Play("MenuToRight");
            }
        }



       
    }
}
