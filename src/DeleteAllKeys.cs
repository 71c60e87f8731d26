using UnityEngine;

/// <summary>
/// Wipes every PlayerPrefs key at Start, including scores, settings and all scene-flow flags.
/// </summary>
public class DeleteAllKeys : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.DeleteAll();
    }
}
