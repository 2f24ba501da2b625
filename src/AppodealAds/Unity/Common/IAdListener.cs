/*
 * Callbacks for ad events: a reward amount, load, load failure with a message, opening, closing,
 * closed and leaving the app.
 */
namespace AppodealAds.Unity.Common
{
    interface IAdListener
    {
        void FireRewardUser(int amount);
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }
}
