/*
 * Bridges Unity and Android through Unity's AndroidJavaClass: outgoing calls fetch a Java object
 * from a static GetInstance method and invoke a method named by the call type, while incoming
 * events arrive as pipe-separated strings. Init, login and the version lookup use the base
 * launcher class; pay and exit use the pay class. CallBackAndSDK queues incoming strings, and
 * Update handles one per frame, forwarding pay, splash and video events to the Util_SDK component
 * found on GameUIRoot in Start. Update also maps the Android back key to an SDK exit or a confirm
 * dialog.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

//封装一个可以调用安卓函数的接口测试类-驱动类
public class Util_AndroidSDK : MonoBehaviour
{

    /// <summary>
    /// Name of the static Java method both call helpers invoke to get the object that receives the
    /// call.
    /// </summary>
    public const string _APKOBJECTNAME = "GetInstance";//安卓端调用 函数该对象，方便unity得调用游戏的某一个具体对象

    public static string _BaseAPKPACKNAME = "com.ts.game.unitybase.Unity3dLauncherActivity";

    public static string _APKPACKNAME = "com.ts.game.shootmonster.MySdkApis";

    /// <summary>
    /// Field separator for outgoing pay data and incoming callback strings.
    /// </summary>
    public const string _DOT = "|";
    public static Util_SDK util_sdk;

    private const string const_AiBeiAppId = "YOUR_AIBEI_APP_ID";

    static Util_AndroidSDK instance; //静态单子类

    /// <summary>
    /// Callback strings wait here for Update; at most one is dequeued per frame, so a burst is
    /// spread over several frames.
    /// </summary>
    private Queue<string> CallbackCached = new Queue<string>();

    public static Util_AndroidSDK GetInstance()
    {
        return instance;
    }
    void Awake()
    {
        instance = this;
        PackNameChange();
    }

    void Start()
    {
        // Pay, GDTOverSplash and ShowedTheVedio callbacks are forwarded to this component, so it
        // must be found before they arrive.
        util_sdk = GameObject.Find("GameUIRoot").GetComponent<Util_SDK>();
        if (util_sdk == null)
        {
            Debug.Log("没有找到uUtil_SDK");
        }
    }

    void OnDestroy()
    {
        instance = null;
    }

    void PackNameChange()
    {
        _APKPACKNAME = "com.ts.game.shootmonster.MySdkApis";
    }

    //初始化SDK
    public static void AndInit()
    {
        AndroidCall("init", string.Empty);
    }
    //登录
    public static void AndLogin()
    {
        AndroidCall("Login", string.Empty);
    }

    /// <summary>
    /// Game product IDs start at 101 and SDK IDs at 1: 101 becomes 1, 105 becomes 5, and any value
    /// of 100 or below, including -1, becomes 0, which AndPay treats as no product.
    /// </summary>
    public static int ChangeGameProductIDToSDK(int productID)
    {
        productID = Convert.ToInt32(productID) > 100 ? Convert.ToInt32(productID) - 100 : 0;

        return productID;
    }

    public static int ChangeSDKTOGameProductID(int sdk_ProductID)
    {
        // Inverse mapping for SDK IDs: 1 becomes 101.
        sdk_ProductID = sdk_ProductID + 100;

        return sdk_ProductID;
    }
    //支付   游戏ID索引从101开始，因为      SDK 支付的索引 是从1 开始，所以游戏转换开始前必需加上 100.

    public static void AndPay(float price, string des, string productId, string billNo)
    {
        string transData = string.Empty;

        int real_GameProductID = ChangeGameProductIDToSDK(typeParser.intParse(productId, -1));

        if (real_GameProductID == 0) return; //没有找到对应的产品Id

        // Joined as app ID|description|SDK product ID|price|bill number; product "103" at price 6
        // gives ...|desc|3|6|billNo.
        transData = const_AiBeiAppId + _DOT + des + _DOT + real_GameProductID + _DOT + price + _DOT + billNo;

        Debug.Log("支付信息是: " + transData);

        AndroidSDKPayCall("Pay", transData);
    }

    /// <summary>
    /// SDK事件返回回调方法
    /// </summary>
    /// <param name="eventType">eventType= 事件类型|正文...</param>
    /// 
    void CallBackAndSDK(string eventType)
    {
        // Only queues the string for Update. It is private with no C# caller, so it is reached
        // only by name.
        CallbackCached.Enqueue(eventType);
    }


    /// <summary>
    /// Invoked by name from the confirm dialog in Update, so its name must match that string; level
    /// data is saved first when a level is active.
    /// </summary>
    private void CloseGame()
    {
        if (Level_Normal.Instance != null)
        {
            Level_Normal.Instance.SaveData();
        }

        Application.Quit();
    }

    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Debug.Log("检测到返回键");
                // Either the pay class runs its own exit flow, or a local two-button tip offers
                // CloseGame.
                if (ParamDefs.ShouldShowSDKExit)
                {
                    AndroidSDKPayCall("CloseGame", string.Empty);
                }
                else
                {
                    StaticFuns.CreateTwoTip(Localization.Get("ExitTipTxt"), this, "CloseGame", Localization.Get("Cancel"), Localization.Get("OK"));
                }
            }
        }

        //处理回调
        if (CallbackCached.Count > 0)
        {

            string str = CallbackCached.Dequeue();

            Debug.Log("进入安卓回调接口: str : " + str);

            // A callback like "Pay|Successful|3|billNo" splits into four parts; later fields are
            // read by index without length checks, so the Android side must send every expected
            // field.
            string[] arrData = str.Split(new string[] { _DOT }, StringSplitOptions.None); //字符串分割函数的返回值

            Debug.Log("进入安卓回调接口: arrData[0] : " + arrData[0]);

            //Init Login Pay-SUCCESS 的匹配
            switch (arrData[0])
            {
                case "Init":

                    switch (arrData[1])
                    {
                        case "Successful":
                            Debug.Log("Unity 接到初始化成功回调!");
                            break;
                        case "Fail":
                            Debug.Log("安卓SDK初始化失败!");
                            break;
                    }
                    break;

                case "Login":
                    Debug.Log("成功进入登录回调处理!");
                    break;
                case "LoginOut":
                    Debug.Log("unity 进入SDK腾出回调");

                    break;

                case "Pay":
                    switch (arrData[1])
                    {
                        case "Successful":
                            //使用float 转换出现问题   报告3------------------ ：3.02# 4.00 当小数点为零时 就会出现这个问题，使用int 解析

                            //作转换
                            string _GameProductID = ChangeSDKTOGameProductID(typeParser.intParse(arrData[2], -1)).ToString();
                            string _billNo = arrData[3];

                            // With SDK ID 3 and bill "B1", Util_SDK receives "103#B1".
                            util_sdk.SDKPayCallback(_GameProductID + "#" + _billNo);


                            break;

                        case "Fail":
                            Debug.Log("Unity收到支付失败");
                            break;

                    }

                    break;
                case "GDTOverSplash":
                    util_sdk.ShowedSplashAD();
                    break;
                case "ShowedTheVedio":
                    util_sdk.ShowedTheVedio(null);
                    break;

            }
        }
    }


    /// <summary>
    /// 安卓接口  统一接口调用
    /// </summary>
    /// <param name="callType">初始化，登录，支付，退出...</param>
    /// <param name="str">qi'ta</param>
    public static void AndroidCall(string callType, string str = "")
    {
        
        // The using blocks release the Java class and object references after each call.
        using (AndroidJavaClass jo = new AndroidJavaClass(_BaseAPKPACKNAME))
        {
            Debug.Log("_APKPACKNAME : " + _BaseAPKPACKNAME);
            using (AndroidJavaObject jk = jo.CallStatic<AndroidJavaObject>(_APKOBJECTNAME))
            {
                Debug.Log("_APKOBJECTNAME : GetInstance");
                // An empty str calls the Java method with no arguments, so an empty string can
                // never be passed as an argument through this helper.
                if (str == string.Empty)
                { //发送的任务是一样的，随便发送，区分类型进行不同的操作
                    jk.Call(callType);
                }
                else
                {
                    jk.Call(callType, str);
                }


                Debug.Log("=.= 发送给安卓函数:" + callType + ".字符串是:" + str.ToString());
            }
        }
    }

    /// <summary>
    /// Same pattern as AndroidCall, but against the pay class, whose name Awake resets.
    /// </summary>
    public static void AndroidSDKPayCall(string callType, string str = "")
    {
        using (AndroidJavaClass jo = new AndroidJavaClass(_APKPACKNAME))
        {
            Debug.Log("_APKPACKNAME : " + _APKPACKNAME);
            using (AndroidJavaObject jk = jo.CallStatic<AndroidJavaObject>(_APKOBJECTNAME))
            {
                Debug.Log("_APKOBJECTNAME : GetInstance");
                if (str == string.Empty)
                { //发送的任务是一样的，随便发送，区分类型进行不同的操作
                    jk.Call(callType);
                }
                else
                {
                    jk.Call(callType, str);
                }


                Debug.Log("=.= 发送给安卓函数:" + callType + ".字符串是:" + str.ToString());
            }
        }
    }

    /// <summary>
    /// 获取安卓端的版本号
    /// GetAndroidBundleVersion
    /// </summary>
    /// <returns></returns>
    /// 

    public static string GetAndroidBundleVersion()
    {
        using (AndroidJavaClass jo = new AndroidJavaClass(_BaseAPKPACKNAME))
        {
            // Reads a static field named verionName on the base class rather than calling a
            // method.
            return jo.GetStatic<string>("verionName");
        }
    }
}
