using UnityEngine;

/// <summary>
/// Sets the scene-music flag off when this scene starts.
/// </summary>
public class MusicScenesOff : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("MusicOnScenes", 0);
    }
}
