using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Empty placeholder component.
/// </summary>
public class ScoreBoardManager : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
