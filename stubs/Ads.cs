// Stand-in for the mobile ad service, not the service itself: a requested ad loads at once, a shown
// rewarded video plays to its end at once and reports its reward, a shown interstitial only says so.
using System;

namespace AdService
{
    public class InterstitialAd
    {
        protected bool loaded;

        public void LoadAd()
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public virtual void Show()
        {
            if (loaded)
                Console.WriteLine("ads: interstitial shown");
            loaded = false;
        }
    }

    public class RewardedVideoAd : InterstitialAd
    {
        public event Action OnAdRewarded, OnAdClosed;

        public override void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Console.WriteLine("ads: rewarded video watched to its end");
            OnAdRewarded?.Invoke();
            OnAdClosed?.Invoke();
        }
    }
}
