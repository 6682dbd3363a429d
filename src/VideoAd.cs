using AdService;
using UnityEngine;

/// <summary>
/// The rewarded video ad, requested at start and again after it closes. A video watched to its end calls
/// GameManager.rewardSuccess, which grants the reward only when doWatchVideo asked for it.
/// </summary>
public class VideoAd : MonoBehaviour
{
    public static VideoAd instance;
    public RewardedVideoAd rewardBasedVideo = new RewardedVideoAd();

    void Awake()
    {
        instance = this;
        rewardBasedVideo.OnAdRewarded += () => GameManager.instance.rewardSuccess();
        rewardBasedVideo.OnAdClosed += () => rewardBasedVideo.LoadAd();
    }
    void Start()
    {
        rewardBasedVideo.LoadAd();
    }
    public void ShowRewardedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
            rewardBasedVideo.Show();
    }
}
