/*
 * Bootstraps the game from one persistent object. Start records the app version, loads the
 * spreadsheet tables, attaches the manager components, fires a connectivity probe and asks
 * GameDataManager to load saved data from disk. When that load finishes, LoadedGameData attaches
 * the SDK and time components and requests a remote config text. VerifyCallBack turns that text's
 * "key|value" lines into static flags and ad types, adjusts the ad types on first install, then
 * shows a splash ad or goes to the Main level. The static launcherObj exposes this object while it
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Launcher
/// 游戏入口
/// </summary>
public class Launcher : MonoBehaviour {
    GameDataManager gm;

    public static GameObject launcherObj = null;

    void Awake()
    {
        Application.targetFrameRate = 60;
        // Set in Awake so other scripts can reach the launcher before any Start runs; OnDestroy
        // clears it again.
        launcherObj = this.gameObject;
    }

    void OnDestroy()
    {
        launcherObj = null;
    }


    // Use this for initialization
    void Start () {

        // The version must be stored in ParamDefs.curversion before VerifyCallBack compares the
        // remote "verify" value against it.
        GetBundleVerion();
        Localization.language = "Chinese";
        //先添加一些必要组建 
        DontDestroyOnLoad (gameObject);
        LoadExcel();
        // These components are added to the object kept by DontDestroyOnLoad, so they outlive the
        // switch to the Main level.
        gm = gameObject.AddComponent<GameDataManager>();
        gameObject.AddComponent<LevelMgr>();
        gameObject.AddComponent<UEventUpdater>();
        gameObject.AddComponent<CApplicationQuit>();
        gameObject.AddComponent<GameWeight>();
        gameObject.AddComponent<TimeScaleMgr>();
        // The probe runs alongside the disk load; only a successful response sets hadConnectNet,
        // and a failure leaves the flag unchanged.
        WWWHelper.Instance.CreateWWW(ParamDefs.testConnectUrl, new WWWCallBack(ConnectCallBack), 5, false);
        // LoadedGameData is the completion callback, and the rest of startup continues from there.
        gm.StartLoadFromDisk(LoadedGameData);
        
        
    }

    void ConnectCallBack(WWW www)
    {
        if (www != null && string.IsNullOrEmpty(www.error))
        {
            ParamDefs.hadConnectNet = 1;
        }
    }

    //本地数据加载完成
    void LoadedGameData()
    {
        gameObject.AddComponent<NetWarkTimeMrg>();
        gameObject.AddComponent<Util_SDK>();
        
        // VerifyCallBack continues startup even when this request fails, because the ad and level
        // routing after the parsing block runs unconditionally.
        WWWHelper.Instance.CreateWWW(ParamDefs.ConfigUrl, VerifyCallBack, 8, true);
    }
    
    private void LoadExcel()
    {
        Excel_Base<Excel_Monster>.Instance.LoadData("monster");
        Excel_Base<Excel_Level>.Instance.LoadData("level");
        Excel_Base<Excel_Hero>.Instance.LoadData("hero");
        Excel_Base<Excel_SevenReward>.Instance.LoadData("SevenReward");
        Excel_Base<Excel_Shop>.Instance.LoadData("Shop");
        Excel_Base<Excel_TimeLimit>.Instance.LoadData("TimeLimit");

        
    }

    public static string GetBundleVerion()
    {
        string version = string.Empty;
        version = Util_AndroidSDK.GetAndroidBundleVersion();
        ParamDefs.curversion = version;
        return version;

    }

    private void VerifyCallBack(WWW www)
    {
        if (www != null && string.IsNullOrEmpty(www.error)
            && !string.IsNullOrEmpty(www.text))
        {
            // Only the first non-empty chunk before a "######" separator is parsed. For example,
            // "verify|1.2\nbanner|1######x" yields "verify|1.2\nbanner|1".
            string[] resultLIst = new string[]{"######"};
            string[] spl = www.text.Split(resultLIst, System.StringSplitOptions.RemoveEmptyEntries);
            if (spl.Length > 0)
            {
                string content = spl[0];
                
                string[] contentLines = content.Split(new char[]{'\n'});
                for (int i = 0; i < contentLines.Length; ++i)
                {
                    // Lines without '|' are skipped, fields after tp[1] are ignored, and unknown
                    // keys match no case.
                    string[] tp = contentLines[i].Split(new char[]{'|'});
                    if (tp.Length < 2)
                        continue;
                    switch (tp[0])
                    {
                        case "verify":
                            // True only when the remote value equals the local version string
                            // exactly.
                            ParamDefs.isVerify = tp[1].Equals(ParamDefs.curversion);
                            break;
                        case "banner":
                            // An unparsable value falls back to -1 before the cast to AdType.
                            ADMgr.BannerType = (AdType)typeParser.intParse(tp[1], -1);
                            break;
                        case "chaping":
                            ADMgr.InterstitialType = (AdType)typeParser.intParse(tp[1], -1);
                            break;
                        case "vedio":
                            ADMgr.VedioType = (AdType)typeParser.intParse(tp[1], -1);
                            break;
                        case "splash":
                            ADMgr.SplashType = (AdType)typeParser.intParse(tp[1], -1);
                            break;
                        case "viprank":
                            ParamDefs.shouldShowVIPRank = tp[1].Equals("1");
                            break;
                        case "highestversion":
                            ParamDefs.highestversion = tp[1];
                            break;
                        case "mustupdate":
                            ParamDefs.mustUpdate = tp[1].Equals("1");
                            break;
                                
                        case "updateurl":
                            ParamDefs.updateUrl = tp[1];
                            break;
                        case "updatedes":
                            ParamDefs.updateDes = tp[1];
                            break;
                        case "badman":
                            string[] _tp = tp[1].Split(new char[]{','}, System.StringSplitOptions.RemoveEmptyEntries);
                            // Names are appended to the list rather than replacing it, so repeated
                            // "badman" lines accumulate.
                            StaticFuns.BadManList.AddRange(_tp);
                            break;
                    }
                }
            }
          
        }

        // On first install, any banner or interstitial type other than None is forced to Admob,
        // which overrides the config; None stays None.
        if (AGameClient.Instance.isFirstInstall)
        {
            if (ADMgr.BannerType != AdType.None)
            {
                ADMgr.BannerType = AdType.Admob;   
            }

            if (ADMgr.InterstitialType != AdType.None)
            {
                ADMgr.InterstitialType = AdType.Admob;   
            }
        }

        // Ads are initialised only after all ad types are final.
        ADMgr.InAds();
        // The splash path does not call GotoLevel here; Main is entered directly only when no
        // Admob splash is shown.
        if (ParamDefs.CanShowSplashAd && ADMgr.SplashType == AdType.Admob)
            ADMgr.ShowSplashAD();
        else
            LevelMgr.GotoLevel("Main", LevelData.LevelType.Normal);


    }

}
