/*
 * Shows Unity Ads video placements, preferring a rewarded placement and falling back to a plain
 * video one. RequestVedioAd initializes the SDK; ShowVedioInterstitialAd pauses the game, shows
 * the ready placement, and resumes in the result callback. A Finished result dispatches
 * EventShowedVedio, while skipped or failed views only log.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MyUnityAds : MonoBehaviour 
{
    const string AppID = "YOUR_UNITY_ADS_GAME_ID";


    public static void RequestVedioAd()
    {
        if (Advertisement.isSupported)
        {
            // The second argument turns test mode off; unsupported platforms only get a log line.
            Advertisement.Initialize(AppID, false);
        }
        else
        {
            Debug.Log("Platform not supported");
        }
    }

    public static bool ShowVedioInterstitialAd()
    {
        Debug.Log("===================ShowVedioInterstitialAd");
        // The rewarded placement is used only when StaticFuns.IsHadVedioReard() allows it and it
        // is ready; otherwise the plain video placement is tried.
        if (StaticFuns.IsHadVedioReard() && Advertisement.IsReady("rewardedVideo"))
        {
            Debug.Log("rewardedVideo===================IsReady");
            StaticFuns.PauseGame();
            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = result =>
                {
                    // Resumed for every result, so a skipped or failed ad still unpauses the game.
                    StaticFuns.ResumGame();
                    switch (result)
                    {
                        case ShowResult.Finished:
                            Debug.Log("Ad Finished. Rewarding player...");
                            EventListener.Instance.DispatchEvent(EventDefine.EventShowedVedio);
                            break;
                        case ShowResult.Skipped:
                            Debug.Log("Ad Skipped");
                            break;
                        case ShowResult.Failed:
                            Debug.Log("Ad failed");
                            break;
                    }
                }
            });
            // True means an ad was started, not finished; any reward arrives later through the
            // event.
            return true;
        }
        if (Advertisement.IsReady("video"))
        {
            Debug.Log("video===================IsReady");
            StaticFuns.PauseGame();
            Advertisement.Show("video", new ShowOptions()
            {
                resultCallback = result =>
                {
                    StaticFuns.ResumGame();
                    switch (result)
                    {
                        case ShowResult.Finished:
                            Debug.Log("Ad Finished. Rewarding player...");
                            EventListener.Instance.DispatchEvent(EventDefine.EventShowedVedio);
                            break;
                        case ShowResult.Skipped:
                            Debug.Log("Ad Skipped");
                            break;
                        case ShowResult.Failed:
                            Debug.Log("Ad failed");
                            break;
                    }
                }
            });
            return true;
        }
        else
        {
            // Neither placement is ready, and the game was not paused.
            return false;
        }
    }

}
