using UnityEngine;

/// <summary>
/// Sets the scene-music flag on and marks the tutorial flag.
/// </summary>
public class MusicScenesOn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("tutorial", 1);
        PlayerPrefs.SetInt("MusicOnScenes", 1);
    }
}
