using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// clicked is 1 only while the clock button is held down.
/// </summary>
public class ChronometerButtonScript : MonoBehaviour
{
    public int clicked;

    // Start is called before the first frame update
    void Start()
    {
        clicked = 0;
    }

    public void onPress()
    {
        clicked = 1;
    }

    public void onRelease()
    {
        clicked = 0;
    }
}
