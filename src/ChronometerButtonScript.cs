using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// clicked2 is 1 only while the clock button is held down.
/// </summary>
public class ChronometerButtonScript : MonoBehaviour
{
    public int clicked2;

    // Start is called before the first frame update
    void Start()
    {
        clicked2 = 0;
    }

    public void onPress()
    {
        clicked2 = 1;
    }

    public void onRelease()
    {
        clicked2 = 0;
    }
}
