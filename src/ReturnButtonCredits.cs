using UnityEngine;

/// <summary>
/// Credits screen: sets "countkey2" and sends the return signal.
/// </summary>
public class ReturnButtonCredits : MonoBehaviour
{
    

 
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("countkey2", 1);
        
    }

    public void onClick()
    {
        PlayerPrefs.SetInt("clickedReturn", 1);
    }


    
    
    }
