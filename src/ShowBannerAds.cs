using UnityEngine;

/// <summary>
/// Shows the banner ad when the scene starts, as opposed to PreSceneStart, which removes it.
/// </summary>
public class ShowBannerAds : MonoBehaviour
{
	// Start is called before the first frame update
	private void Start()
    {

		AdManager.Instance.showBanner();

	}

};
