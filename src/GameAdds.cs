using AdService;
using UnityEngine;

/// <summary>
/// Interstitial ads of the game screen: one is requested at start, and another each time one is shown.
/// </summary>
public class GameAdds : MonoBehaviour
{
    public static GameAdds instance;
    InterstitialAd interstitial = new InterstitialAd();

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        interstitial.LoadAd();
    }
    public void admobInterstitial()
    {
        if (interstitial.IsLoaded())
            interstitial.Show();
        interstitial.LoadAd();
    }
}
