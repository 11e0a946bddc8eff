/*
 * Connects Lua game scripts to an Android activity through JNI. Outgoing requests call Java
 * methods by name on the current activity object, which many methods fetch again if it is missing.
 * Results come back through single-string methods such as AuthorizeToWx, PayResult or ShareToWx.
 * These hand the string to a stored Lua callback, write it into AppConst fields, or forward it to
 * a Lua module through Util.CallMethod. Each request method stores its Lua callback in a single
 * field before calling Java, so it must run before the matching result method. The result method
 * calls that callback once, then disposes and clears it.
 */
using LuaFramework;
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UDP.Common;
using LuaInterface;
using FairyGUI;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using System.IO;

public class SDKManager:  Manager
{
    /// <summary>
    /// Assigned in Awake, so it points at whichever instance woke most recently.
    /// </summary>
    public static SDKManager m_instance;
    /// <summary>
    /// The Unity player's current Android activity, which is the target of every Java call here.
    /// Awake sets it. Most methods fetch it again when it is null, but Isinstall_WX, OnOpenTake,
    /// CheckIsNotch, ResetApplication and a few others use it as is and depend on Awake having run.
    /// </summary>
    private AndroidJavaObject JO;
 
    /// <summary>
    /// Each callback field holds one pending Lua function. A non-null argument to a request method
    /// replaces it, and a null argument keeps the previous one. DisPoseLuaFun empties the field
    /// after the first result.
    /// </summary>
    private LuaFunction OnLoginSuccessCallback = null;
    private LuaFunction WXPayCallBack = null;
    private LuaFunction LocationSuccessCallback = null;
    private LuaFunction ShareResultCallback = null;
    private LuaFunction ShareurlCallback = null;
    private LuaFunction SendTextCallback = null;
    private LuaFunction GetLocationCallback = null;
    public string DevID;
    /// <summary>
    /// Counts IOSsendASA calls that did not send. It lives only as long as this instance and is not
    /// saved to PlayerPrefs.
    /// </summary>
    int indexRequire;

    private void Awake()
    {
        m_instance = this;
        // Reads the static currentActivity field of UnityPlayer. This is the same lookup that the
        // null checks below repeat.
        JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// 检测微信是否安装
    /// </summary>
    public bool Isinstall_WX()
    {
        // Synchronous Java call whose boolean return comes straight back.
        return JO.Call<bool>("isWeChatAppInstalled");
    }

    /// <summary>
    /// 微信登录
    /// </summary> 
    /// <param name="loginSuccessCallback">成功回调</param>
    public void WxLogin(LuaFunction loginSuccessCallback = null)
    {
        // A null argument leaves any earlier login callback in place, so it can still receive the
        // next AuthorizeToWx.
        if (loginSuccessCallback != null)
        {
            OnLoginSuccessCallback = loginSuccessCallback;
        }
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The login result does not return here; the Java side reports it later through
        // AuthorizeToWx.
        JO.Call("ReqLogin");
    }

    //授权成功回调
    public void AuthorizeToWx(string code)
    {
        // Passes the authorization code to the stored login callback once, then clears it.
        DisPoseLuaFun(ref OnLoginSuccessCallback, code);
    }

    /// <summary>
    /// 发送文字到微信好友或朋友圈
    /// </summary>
    /// <param name="func">文件标识符（打点用）</param>
    /// <param name="text">要发送的文本</param>
    /// <param name="scene">场景值0聊天界面,1朋友圈界面,2收藏界面</param>
    public void SendText2wx(string func, string text, int scene, LuaFunction sendtextcallback)
    {
        // When WeChat is missing, no callback is stored and no event is recorded; only the fly
        // text is shown.
        if (Isinstall_WX())
        {
            if(sendtextcallback != null)
            {
                SendTextCallback = sendtextcallback;
            }
            // The start key point and the share event are logged before the native call, so they
            // are recorded even if the share never finishes.
            Util.RecordKeyPoint(KeyPointType.shareText, KeyPointState.start);
            CheckPointUtil.PushActionEvent("share", func, "url", "commonlog");
            JO.Call("SendText2WX", text, scene);
        }
        else
        {
            Util.CallMethod("PlayerModel", "ShowFlyTxt", new object[] { "没有检测到微信，暂时无法使用该功能！" });
        }
    }

    public void ActionAudioStateUpdate(string msg)
    {   
         // The msg argument is ignored; music replays only when the active scene is named "maps".
         if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "maps")
            {
               Util.CallMethod("PlayerModel", "RePlayMusic");
            }
    }

    public void SendTextResult(string code)
    {
        // The server share request is sent whatever the result code is, and before the Lua
        // callback runs.
        Util.CallMethod("Network", "C2SShareReq");
        DisPoseLuaFun(ref SendTextCallback, code);
    }

    //分享小程序
    /// <summary>
    /// 分享小程序
    /// </summary>
    /// <param name="_func">文件标识符（打点用）</param>
    /// <param name="url">链接地址URL</param>
    /// <param name="uid">玩家ID</param> 
    /// <param name="Bid">广播ID（无广播不传0）</param>
    /// <param name="itemIndex">道具编号（无道具不传0）</param>
    /// <param name="func">可选参数：回调文字</param>
    public void WxShare(string _func, string url, string title,string uid, string Bid, string itemIndex, string func="None", LuaFunction ShareSuccessCallback = null, string shareType = null)
    {
        if (Isinstall_WX())
        {
            if (ShareSuccessCallback != null)
            {
                ShareResultCallback = ShareSuccessCallback;
            }
            Util.RecordKeyPoint(KeyPointType.share, KeyPointState.start);
            CheckPointUtil.PushActionEvent("share", _func, "mini", "commonlog");
            // Maps the package state to the value sendMiniApps expects: a state of 1 gives 0, and
            // any other state, for example 3, gives 2.
            int packageState = 0;
            if(Util.GetPackageState()==1)
                packageState = 0;
            else
                packageState = 2;   
            
            // A null or empty shareType is sent as an empty string, so the Java method always
            // receives a non-null value in that position.
            if (string.IsNullOrEmpty(shareType))
                JO.Call("sendMiniApps", packageState, title, uid, Bid, itemIndex, url, "", func);
            else
                JO.Call("sendMiniApps", packageState, title, uid, Bid, itemIndex, url, shareType, func);
           }
        else
        {
            Util.CallMethod("PlayerModel", "ShowFlyTxt", new object[] { "没有检测到微信，暂时无法使用该功能！" });
        }
    }

    //分享图片
    /// <summary>
    /// 分享图片
    /// </summary> 
    /// <param name="func">文件标识符（打点用）</param>
    /// <param name="sharetype">朋友圈还是朋友0朋友1朋友圈</param>
    /// <param name="filepath">图片地址</param>
    /// <param name="ShareSuccessCallback">成功回调</param>
    public void WxShareImage(string func, int sharetype, string filepath, LuaFunction ShareSuccessCallback = null, int maxLength = 204800)
    {
        if (Isinstall_WX())
        {
            if (ShareSuccessCallback != null)
            {
                ShareResultCallback = ShareSuccessCallback;
            }
            Util.RecordKeyPoint(KeyPointType.shareImage, KeyPointState.start);
            CheckPointUtil.PushActionEvent("share", func, "image", "commonlog");
            // The result comes back through ShareToWx, which WxShare also uses.
            JO.Call("shareIMG2WX", sharetype, filepath);
        }
        else
        {
            Util.CallMethod("PlayerModel", "ShowFlyTxt", new object[] { "没有检测到微信，暂时无法使用该功能！" });
        }
    }

    //分享图片成功回调
    public void ShareToWx(string code)
    {
        // Both WxShare and WxShareImage store into ShareResultCallback. A second share started
        // before the first result arrives replaces the first callback.
        Util.CallMethod("Network", "C2SShareReq");
        DisPoseLuaFun(ref ShareResultCallback, code);
    }

    //分享好友链接
    /// <summary>
    /// 微信分享
    /// </summary> 
    /// <param name="func">功能的文件名</param>
    /// <param name="url">好友链接url</param>
    /// <param name="tile">标题title</param>
    /// <param name="description">描述</param>
    /// <param name="path">调用的图片路径</param>
    /// <param name="shareType">分享类型</param>
    /// <param name="callback">分享成功回调</param>
    public void WxShareUrl(string func, string url,string tile, string description, string path,
        bool shareType, LuaFunction callback = null, int maxLength = 32768)
    {
        if (Isinstall_WX()) {
            if (callback != null)
            {
                ShareurlCallback = callback;
            }
            Util.RecordKeyPoint(KeyPointType.shareUrl, KeyPointState.start);
            CheckPointUtil.PushActionEvent("share", func, "url", "commonlog");
            // Its result comes back through ShareUrlResult and the separate ShareurlCallback slot.
            JO.Call("ShareLinkUrl", url, tile, description, path, shareType);
        } else {
            Util.CallMethod("PlayerModel", "ShowFlyTxt", new object[] { "没有检测到微信，暂时无法使用该功能！" });
        }
    }

    //分享ＵＲＬ的返回方法
    public void ShareUrlResult(string code)
    {
        Util.CallMethod("Network", "C2SShareReq");
        DisPoseLuaFun(ref ShareurlCallback, code);
    }

    #region 微信支付

    /// <summary>
    /// The payment outcome comes back through PayResult, which hands the response string to
    /// WXPayCallBack.
    /// </summary>
    public void WxPay(string orderInfo, LuaFunction WXPayFun)
    {
        if (WXPayFun != null)
        {
            WXPayCallBack = WXPayFun;
        }
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("wxPay", orderInfo);
    }

    /// <summary>
    /// 打开微信
    /// </summary>
    public void GoToWX()
    {
        // The install check already uses JO, so the null check after it only applies when that
        // call has succeeded.
        if (Isinstall_WX())
        {
            if (JO == null)
            {
                JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            }
            JO.Call("GotoWX");
        }
        else
        {
            Util.CallMethod("PlayerModel", "ShowFlyTxt", new object[] { "没有检测到微信，暂时无法使用该功能！" });
        }
    }

    //支付回调
    private void PayResult(string resp)
    {
        DisPoseLuaFun(ref WXPayCallBack, resp);
    }
    #endregion

    /// <summary>
    /// 获取IMEI
    /// </summary>
    public void GetIMEI()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // Nothing is returned here; the Java side is only asked to fetch the IMEI.
        JO.Call("getImei");
    }

    //ios发送ASA
    public void IOSsendASAway()
    {
    }

    //ios 返回Asa
    public void IOSsendASA(string AsA)
    {
        Debug.Log("AsA.Length" + AsA.Length);
        // The first string longer than 20 characters is sent once, and the PlayerPrefs flag blocks
        // later sends. AsA must not be null because its Length is read first.
        if(PlayerPrefs.GetInt("IosASA",0)==0&&AsA.Length>20)
        {
            PlayerPrefs.SetInt("IosASA",1);
            CheckPointUtil.SendASAs(AsA);
        }
        else
        {
            // Example: calls 1 to 4 with short strings each schedule a retry. Call 5 neither
            // retries (5 < 5 is false) nor sets the flag (5 > 5 is false). Call 6 sets the flag,
            // which stops any later send.
            indexRequire += 1;
            if(indexRequire>5&&PlayerPrefs.GetInt("IosASA")==0)
            {
                PlayerPrefs.SetInt("IosASA",1);
            }
            if(indexRequire<5)
                StartCoroutine(RequireASA());
        }
    }

    IEnumerator RequireASA()
    {
        // Waits four seconds of scaled game time before asking again through IOSsendASAway.
        yield return new WaitForSeconds(4);
        IOSsendASAway();
    }

    /// <summary>
    /// 获取设备ID
    /// </summary>
    public void GetDeviceID()
    {
        // Writes a fixed value to AppConst.DeviceID instead of querying the device.
        AppConst.DeviceID = "2";
    }

    /// <summary>
    /// 设备ID结果返回
    /// </summary>
    /// <param name="id"></param>
    public void DeviceID(string id)
    {
        // The returned id is stored as AppConst.IDFA, not as DeviceID.
        AppConst.IDFA = id;
    }

    public void GetFormId()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The form id comes back through FormId.
        JO.Call("GetFormID");
    }

    public void FormId(string id)
    {
        // int.Parse throws on empty, non-numeric or out-of-range text, so the Java side must send
        // a decimal integer.
        AppConst.FormId = int.Parse(id);
    }

    /// <summary>
    /// 获取设备ID
    /// </summary>
    public void GetIOSDeviceinfo()
    {
        
    }

    public void GetCAID()
    {
        
    }

    public void ReturnCAID(string json)
    {
        // Forwards the JSON unchanged to the Lua Network module.
        Util.CallMethod("Network", "IosCAID", new object[]{json});
    }

    /// <summary>
    /// 设备ID结果返回
    /// </summary>
    /// <param name="id"></param>
    public void IOSDeviceinfo(string id)
    {
    }

    /// <summary>
    /// json 数据返回UA和机型
    /// </summary>
    /// <param name="ua_model"></param>
    public void UA_MODEL(string ua_model)
    {
        // The decoded object must contain the keys "UA" and "MODEL". A missing key makes the
        // dictionary indexer throw, and a null value makes ToString throw.
        Dictionary<string, object> uaModelData = MiniJson.JsonDecode(ua_model);
        AppConst.UA = uaModelData["UA"].ToString();
        AppConst.MODEL = uaModelData["MODEL"].ToString();
    }
    /// <summary>
    /// 获取splash站位图片
    /// </summary>
    public void GetSplashInfo()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The answer comes back through SplashInfo, which stores it unparsed.
        JO.Call("GetSplashInfo");
    }

    /// <summary>
    /// splash站位图片信息返回
    /// </summary>
    public void SplashInfo(string id)
    {
        AppConst.SplashInfo = id;
    }


    /// <summary>
    /// 获取MAC
    /// </summary>
    public void GetMac()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // This call returns synchronously, unlike the request/callback pairs, and writes the
        // result straight into AppConst.
        AppConst.MacAddress = JO.Call<string>("GetMac");
    }

    /// <summary>
    /// 获取IMSI
    /// </summary>
    public void GetIMSI()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // Synchronous, like GetMac; the returned string goes directly into AppConst.IMSI.
        AppConst.IMSI = JO.Call<string>("GetIMSI");
    }

    /// <summary>
    /// 获取序列号
    /// </summary>
    public void GetSerial()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // Synchronous, like GetMac; the returned string goes directly into AppConst.SerialNumber.
        AppConst.SerialNumber = JO.Call<string>("GetSerial");
    }
    /// <summary>
    /// 设置阿里云推送的ID
    /// </summary>
    /// <param name="aliyunid"></param>
    public void BindingAliyun(string aliyunid)
    {
        Debug.Log("Farm_Push===deviceID===>" + aliyunid);
        AppConst.AliyunDeviceID = aliyunid;
        // The same push id also becomes the certification device id, so SetCertificationDeviceInfo
        // can overwrite it later.
        CertificationUtil.DeviceID = aliyunid;
    }

    ///<summary>
    ///调用远程推送，点击推送消息后，你自己定义的key-values
    ///</summary>
    public void SetAliyunNotifictionParam(string param)
    {
        //如在线活动拉取最新的活动物品、活动奖励等的规则。
        Debug.Log("Farm_Push_SDKManager=" + param);
        // The parameter string is passed to Util without parsing.
        Util.PushNotificationEvent(param);
    }

    public void SetCertificationDeviceInfo(string deviceId)
    {
        // Overwrites whatever BindingAliyun stored in CertificationUtil.DeviceID.
        CertificationUtil.DeviceID = deviceId;
    }

    public void GetUserlocation(LuaFunction LocationFun)
    {
        if (LocationFun != null)
        {
            // The location result comes back through GeDeresult.
            GetLocationCallback = LocationFun;
        }
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("GetMapinfo");
    }

    public void GeDeresult(string code)
    {
        // Hands the location result to the stored callback once, then clears it.
        DisPoseLuaFun(ref GetLocationCallback, code);
    }

    public void DatePicker()
    {
        Debug.Log("DataPicker");
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The chosen date comes back through DatePickerInfo.
        JO.Call("DatePicker");
    }

    public void UploadPhoto()
    {
        Debug.Log("UploadPhoto");
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("UploadPhoto");
    }

    public void DatePickerInfo(string date)
    {
        Debug.Log("Certification======调用lua，修改日期==" + date);
        // Forwards the date string unchanged to the Lua certification panel.
        Util.CallMethod("CertificationPanel", "OnChangeDate", new object[] { date });
    }

    //回调安卓
    public void ChoosePhotoOption(string sheetAction)
    {
        // "0" opens the size-constrained capture at 500 by 300 for CertificationPanel, and "1"
        // opens the plain photo pick. Any other value does nothing.
        if (sheetAction == "0")
        {
            OnOpenTake("CertificationPanel", 500, 300);
        }
        else if (sheetAction == "1")
        {
            OnOpenTakePhoto("CertificationPanel");
        }
    }

    /// <summary>
    /// lua function 生命周期管理
    /// </summary>
    /// <param name="fun"></param>
    /// <param name="code"></param>
    void DisPoseLuaFun(ref LuaFunction fun, string code)
    {
        // Takes the field by ref, so the caller's field itself is cleared, and a later duplicate
        // result finds null and does nothing.
        try
        {
            if (fun != null)
            {
                // If Call throws, Dispose and the reset are skipped, so the callback stays stored
                // and will be called again on the next result.
                fun.Call(code);
                fun.Dispose();
                fun = null;
            }

        }
        catch (Exception exception)
        {
            // This point is only reached from inside the non-null branch, so fun is still set when
            // its name is read.
            Util.LogError("SDKManager:DisPoseLuaFun Exception" + fun.name + exception.Message);
        }
    }

    //-----------------------照片上传模块----------------------------------

    //打开相册
    public void OnOpenTake(string panelName, int width, int height)
    {
        // "takeSave" passes the target width and height, while "takePhoto" passes 0 for both. Both
        // modes write under DataPath/PhotoImg and pass panelName back so onImagePath knows which
        // panel to notify.
        JO.Call("TakePhoto", "takeSave", Util.DataPath + "PhotoImg", width, height, panelName);
    }
    //返回图片
    public void OnOpenTakePhoto(string panelName)
    {
        JO.Call("TakePhoto", "takePhoto", Util.DataPath + "PhotoImg", 0, 0, panelName);
    }

    /// <summary>
    /// 安卓保存QR图片到相册
    /// </summary>
    public void CopyImageToAlbum(string imageurl)
    {
        // Copies into a fixed camera folder as ShareFarmQRCode.png.
        string resultPath = "/mnt/sdcard/DCIM/Camera";
        string newFilePath = resultPath + "/" + "ShareFarmQRCode.png";
        JO.Call("copyFile", imageurl, resultPath, newFilePath);
    }

    //安卓得到图片回调
    public void onImagePath(string panelName)
    {
        // Any panelName containing "Fail" skips loading. Otherwise the image is read from
        // PhotoImg/image.jpg, which must match the folder that OnOpenTake and OnOpenTakePhoto pass
        // to Java.
        if (!panelName.Contains("Fail"))
        {
            string path = "file://" + Util.DataPath + "PhotoImg/image.jpg";
            StartCoroutine(LoadTexture(path, panelName));
        }
    }

    //iOS得到图片回调
    private void onImagePathIos(string panelName)
    {   
        // The iOS path reads Temp.jpg from persistentDataPath instead of the DataPath folder used
        // on Android.
        string path = "file://" +Application.persistentDataPath  + "/Temp.jpg";
        StartCoroutine(LoadTexture(path, panelName));
    }

    //为调用打开相机和相册得到返回值
    IEnumerator LoadTexture(string path, string panelName)
    {
        WWW www = new WWW(path);
        yield return www;

        Util.CallMethod(panelName, "OnChangePhotoImg", www.texture);
    }

    public void SetUpLoadPng(NTexture tex, string panelName, string _url, int _uid, int _id, string _sign)
    {
        // The FairyGUI texture's native texture must be a Texture2D; otherwise the cast throws
        // before the coroutine starts.
        StartCoroutine(_UploadPNG((Texture2D)tex.nativeTexture, panelName, _url, _uid, _id, _sign));
    }

    public void SetUpLoadPng(Texture tex, string panelName, string _url, int _uid, int _id, string _sign)
    {
        // Same upload path as the NTexture overload, with the cast applied directly.
        StartCoroutine(_UploadPNG((Texture2D)tex, panelName, _url, _uid, _id, _sign));
    }

    IEnumerator _UploadPNG(Texture2D tex, string panelName, string _url, int _uid, int _id, string _sign)
    {
        // The bytes are JPEG-encoded, which matches the file name and MIME type given for the form
        // part.
        byte[] png = tex.EncodeToJPG();
        WWWForm postForm = new WWWForm();
        postForm.AddField("uid", _uid);
        postForm.AddField("index", _id);
        postForm.AddField("sig", _sign);
        postForm.AddBinaryData("avatarPicture", png, "image.jpg", "image/jpg");
        Debug.Log("图片上传数据==><=url=>" + _url + "<=uid=>" + _uid + "<=id=>" + _id);
        UnityWebRequest www = UnityWebRequest.Post(_url, postForm);
        // Yields until the POST completes; only network-level failures take the first branch.
        yield return www.SendWebRequest();
        if (www.isNetworkError)
        {
            Util.CallMethod("PlayerModel", "ShowFlyTxt", new object[] { "上传图片失败！" });
            Debug.Log(www.error);
        }
        else
        {
            // The reply must contain a numeric "status"; the casts to long depend on MiniJson
            // decoding whole numbers as long.
            Dictionary<string, object> dic = MiniJson.JsonDecode(www.downloadHandler.text);
            Debug.Log("图片上传状态==>" + (long)dic["status"]);
            long dicstatus = (long)dic["status"];
            if (dicstatus == 0)
            {
                // On status 0, the returned index is converted to a string by concatenation (7
                // becomes "7") and sent with the URL to UploadFinishPNG.
                long _sid = (long)dic["index"];
                string _url2 = (string)dic["url"];
                Util.CallMethod(panelName, "UploadFinishPNG", new object[] { _sid + "", _url2 });
            }
            else
            {
                // A non-zero status goes to the panel's UploadPNG as a long, without "index" or
                // "url" being read.
                Util.CallMethod(panelName, "UploadPNG", new object[] { dicstatus });
            }
        }
    }


    //设置玩家id
    public void SetPlayerUID(string _uid)
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("SetPlayerUID", _uid);
    }


    //自定义打点方法
    public void EventReport(int GameReportType, string Param)
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("EventReport", GameReportType, Param);
    }

    #region 聚合广告 233 亲联
    /// <summary>
    /// appKey_233 is both signed and sent in the pay call, while appSecret_233 is used only inside
    /// CreateSign and is never passed to Java.
    /// </summary>
    private string cpid_233 = "YOUR_CP_ID",
        appKey_233 = "YOUR_APP_KEY",
        appSecret_233 = "YOUR_APP_SECRET";
    /// <summary>
    /// 调用亲联登录 233
    /// </summary>
    public void MetaLogin233()
    {
        Debugger.Log("[SDKManager] MetaLogin233");
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The login result comes back through MetaLoginBack.
        JO.Call("SendBroadcast_Login");
    }
    /// <summary>
    /// 登录回掉 233
    /// </summary>
    /// <param name="msg">登录结果</param>
    public void MetaLoginBack(string msg)
    {
        Debugger.Log("[SDKManager] MetaLoginBack msg:" + msg);
        // The raw message goes to GameStartUp instead of to a Lua callback.
        GameStartUp.Instance.StartLogin233(msg);
    }
    /// <summary>
    /// 调用亲联支付 233
    /// </summary>
    /// <param name="uid">游戏角色ID</param>
    /// <param name="sid">公测包为服务器信息 huizhan为游戏角色的服务器ID</param>
    /// <param name="amount">支付金额 单位分</param>
    /// <param name="type">支付方式</param>
    /// <param name="pcode">道具码</param>
    /// <param name="pname">道具名称</param>
    /// <param name="pcount">支付数量</param>
    /// <param name="orderid">订单号</param>
    /// <param name="timetamp">时间戳</param>
    public void MetaPay233(string uid, string sid, int amount, string type, string pcode, string pname, string pcount, string orderid, string timetamp)
    {
        // The signature is built from the same arguments that are later passed to
        // SendBroadcast_Pay, so the signed values match the sent ones.
        Dictionary<string, string> dic = GetSignDic(uid, sid, amount, type, pcode, pname, pcount, orderid, timetamp);
        string sign = CreateSign(dic);
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        Debugger.Log($"[SDKManager] MetaPay233 uid:{uid}, sid:{sid}, amount:{amount}, type:{type}, pcode:{pcode}, pname:{pname}, pcount:{pcount}, appkey:{appKey_233}, orderid:{orderid}, timetamp:{timetamp}");

        // The argument order must match the Java method's parameters, with the signature last.
        JO.Call("SendBroadcast_Pay", uid, sid, amount, type, pcode, pname, pcount, appKey_233, orderid, timetamp, sign);
    }
    /// <summary>
    /// get dic for sign
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="sid"></param>
    /// <param name="amount"></param>
    /// <param name="payType"></param>
    /// <param name="productCode"></param>
    /// <param name="productName"></param>
    /// <param name="productCount"></param>
    /// <returns></returns>
    private Dictionary<string, string> GetSignDic(string uid, string sid, int amount, string payType, string productCode, string productName, string productCount, string orderid, string timeTamp)
    {
        // Dictionary.Add throws on a duplicate key; each key here is added once.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("cpUid", uid);
        dic.Add("cpSid", sid);
        // The amount is in fen and becomes decimal text, for example 600 becomes "600".
        dic.Add("payAmount", "" + amount);// 单位分
        dic.Add("payType", payType);
        dic.Add("productCode", productCode);
        dic.Add("productName", productName);
        dic.Add("productCount", productCount);
        dic.Add("appKey", appKey_233);
        dic.Add("cpOrderId", orderid);
        dic.Add("timestamp", timeTamp);

        return dic;
    }
    /// <summary>
    /// create sign method
    /// </summary>
    /// <param name="dic"></param>
    /// <returns></returns>
    private string CreateSign(Dictionary<string, string> dic)
    {
        StringBuilder stringBuilder = new StringBuilder();
        foreach (var item in dic)
        {
            // Skips a "sign" key and null values. Empty values are still included, and every value
            // is trimmed.
            if (!"sign".Equals(item.Key) && item.Value != null)
            {
                // Each included pair is appended as key=value followed by "&".
                stringBuilder.Append(item.Key).Append("=").Append(item.Value.Trim()).Append("&");
            }
        }
        // The secret is appended last with no trailing "&". The string then loses its first eight
        // characters and is upper-cased to form the signature.
        stringBuilder.Append("secret=").Append(appSecret_233);
        return stringBuilder.ToString().Substring(8).ToUpper();

    }
    /// <summary>
    /// 支付回掉
    /// </summary>
    /// <param name="msg">支付结果</param>
    public void MetaPayBack(string msg)
    {
        Debugger.Log("[SDKManager] MetaPayBack msg:" + msg);
        // Forwards the pay result unchanged to the Lua PlayerModel.
        Util.CallMethod("PlayerModel", "MetaPayBack", new object[] { msg });
    }
 
    #endregion 聚合广告 233

 
    #region 聚合广告 landeng



    /// 调用陆凳SDK插屏广告接口
    /// <summary>
    /// //调用陆凳广告SDK去请求广告
    /// </summary>
    /// <param name="uid">用户id</param>
    public void PlayAD_LK(string uid)
    {
        //invoke java方法调用广告，uid必填
        JO.Call("PlayAD_LK", new object[] { uid });
    }

    /// <summary>
    /// //广告拉取完成后，回传Test 为 拉到广告，Test11 为 没拉到广告
    /// </summary>
    /// <param name="result"></param>
    public void PlayAD_CallBack_LK(string result)
    {
        // Passes the result string to Lua without interpreting it.
        Util.CallMethod("PlayerModel", "GetADLKMsg", new object[] { result });
    }

    #endregion

    #region 聚合广告 chuanshanjia

    ///加载广告
    public void LoadAD(int type)
    {
        Debug.LogError("LoadAD");
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The numeric type is passed to Java unchanged.
        JO.Call("LoadAD", type);
    }

    ///展示广告 type={1:开屏,2:横幅,3:激励,4:全屏,5:原生大图}
    public void ShowAD(int type, string id)
    {
        Debug.LogError(string.Format("ShowAd type:{0} id:{1}", type, id));
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The type and id are passed to Java unchanged; the type values follow the mapping noted
        // above.
        JO.Call("ShowAD", type, id);
    }

    ///关闭广告
    public void CloseNativeExpressAD()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("CloseNativeExpressAD");
    }

    ///创山匣广告返回
    public void SetChuanshanjiaADMsg(string _msg)
    {
        // Forwards the ad message unchanged to the Lua PlayerModel.
        Util.CallMethod("PlayerModel", "GetADChuanshanjiaMsg", new object[] { _msg });
    }
    #endregion

    //友盟充值 道具购买记录 source: 渠道来源
    public void UMPay(string cash, int source, int coin)
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The Java method is looked up by exact name with cash as a string and source and coin as
        // ints, so a change in name or parameter order on either side breaks the call.
        JO.Call("UMpay", cash, source, coin);
    }
    //用户登录
    public void UMonProfileSignIn(string adid)
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("UMonProfileSignIn", adid);
    }

    //用户属性 searchTxt为游戏等级
    public void UMsetTAGUserLevel(int searchTxt)
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("UMsetTAGUserLevel", searchTxt);
    }

    //注销当前登录用户
    public void UMonProfileSignOff()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("UMonProfileSignOff");
    }


    /// <summary>
    /// 统计用
    /// </summary>
    /// <param name="events"></param>
    /// <param name="uid"></param>
    public void UMEvent(string events, string uid)
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("UMEvent", events, uid);
    }

    public void UMAppTrackEvent(string uid, string eventid)
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("UMAppTrackEvent", uid, eventid);
    }

    public void UMOnPause()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // Pairs with UMonResume; the two calls report pause and resume separately.
        JO.Call("UMOnPause");
    }

    public void UMonResume()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("UMonResume");
    }
    public void CopyString(string text)
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // Gets the clipboard service from the activity through the Context.CLIPBOARD_SERVICE
        // constant, wraps the text in a plain-text ClipData labelled "Label", and sets it as the
        // primary clip.
        var contextClass = new AndroidJavaClass("android.content.Context");
        var clipDataClass = new AndroidJavaClass("android.content.ClipData");
        var clipboard = JO.Call<AndroidJavaObject>("getSystemService", contextClass.GetStatic<AndroidJavaObject>("CLIPBOARD_SERVICE"));
        var applicationContext = JO.Call<AndroidJavaObject>("getApplicationContext");
        var obj = new AndroidJavaObject("java.lang.String", text);
        var label = new AndroidJavaObject("java.lang.String", "Label");
        var ClipDataObj = clipDataClass.CallStatic<AndroidJavaObject>("newPlainText", label, obj);
        clipboard.Call("setPrimaryClip", ClipDataObj);

    }
    public void SaveQRCodeToAlbum(Texture2D tex2D){
        // Writes the texture as JPEG bytes to DataPath/UserQRcode/FarmQRCode.png, creating the
        // folder if needed and overwriting any earlier file. The Java side then copies it into the
        // camera folder.
        string qrName = "FarmQRCode.png";
        string filePath = Util.DataPath + "UserQRcode";
        if (!Directory.Exists(filePath))
        {
            Directory.CreateDirectory(filePath);
        }
        filePath = Util.DataPath + "UserQRcode/" + qrName;
        string newFilePath = "";
        File.WriteAllBytes(filePath, tex2D.EncodeToJPG());
        string resultPath = "/mnt/sdcard/DCIM/Camera";
        newFilePath = resultPath + "/" + qrName;
        JO.Call("copyFile", filePath, resultPath, newFilePath);
        
    }

    #region  ios
    /// <summary>
    /// ios广告初始化
    /// </summary>
    public void InitIosAd(string rewardID, string insterID, string nativeID, string native2ID,string uid)
    {
    }

    /// 陆凳\创山匣广告加载
    public void SdInitAD(int type)
    {
    }

    /// 关闭原生广告
    public void CloseNativeAd()
    {
    }

    /// 切换原生广告 type为0 显示大图 type为1 显示小图
    public void ChangeNativeIosAd(int type)
    {
    }

    /// <summary>
    /// Ios保存QR图片到相册成功
    /// </summary>
    public void IosSaveQRCodeCallBack(string msg)
    {
        // Forwards the save result message to the Lua FeedbackPanel.
        Util.CallMethod("FeedbackPanel", "SaveQRCodeCallBack", new object[] { msg });
    }

    #endregion
    #region 游戏内加微信公众号

    public void JumpToWeixin(string searchTxt)
    {
        if(Isinstall_WX())
		{
			Debugger.Log("[SDKManager] JumpToBizProfile");

			if (JO == null)
			{
				JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
			}
			// Only reached when WeChat is installed; the search text goes to Java unchanged.
			JO.Call("JumpToWeixin", new object[] { searchTxt });
		}
		else
		{
			Util.CallMethod("PlayerModel", "ShowFlyTxt", new object[] { "没有检测到微信，暂时无法使用该功能！" });
		}
    }

    #endregion

    #region  本地通知 ios android 返回接收到通知的回调
    /// <summary>
    /// 点击推送消息返回的jsonstring android23
    /// </summary>
    /// <param name="json"></param>
    public void OnReceiveNotification(string json)
    {
        // Forwards the notification JSON unchanged to the Lua NotificationManager.
        Util.CallMethod("NotificationManager", "OnReceiveNotification", new object[] { json });
    }
    /// <summary>
    /// 离线推送消息带有的附加字段 android23
    /// </summary>
    /// <param name="json"></param>
    public void OnReceiveNotificationOffline(string json)
    {
        // Same forwarding as above, to the offline handler.
        Util.CallMethod("NotificationManager", "OnReceiveNotificationOffline", new object[] { json });
    }

    /// <summary>
    /// 添加一个本地推送 ios23
    /// </summary>
    /// <param name="key">key 即id，如果使用相同的id会主动覆盖之前的推送信息</param>
    /// <param name="title">标题</param>
    /// <param name="body">内容</param>
    /// <param name="time">2017-12-19 16:08:00 年月日 时分秒</param>
    public void ScheduleLocalNotification(string key, string title, string body, string time, int intervalType)
    {
        // Delegates to Util with the key, title, body and time.
        Util.ScheduleLocalNotification(key, title, body, time);
    }

    /// <summary>
    /// 取消推送 ios23
    /// </summary>
    /// <param name="key"></param>
    public void CancelLocalNotification(string key)
    {

    }

    /// <summary>
    /// 取消推送 ios23
    /// </summary>
    /// <param name="key"></param>
    public void CancelTypeLocalNotification(string key)
    {

    }

    /// <summary>
    /// 取消所有推送 ios23
    /// </summary>
    public void CancelAllLocalNotification()
    {
        // Both single-key cancel methods above are empty; only this method reaches Util.
        Util.CancelLocalNotification();
    }

    #endregion

    /// <summary>
    /// 应用重启
    /// </summary>
    public void ResetApplication()
    {
        // Uses JO without the null check, so it depends on Awake having run.
        JO.Call("ResetApplication");
    }

    /// <summary>
    /// 重新请求权限
    /// </summary>
    public void ReRequestPermissions()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("ReRequestPermissions");
    }

    /// <summary>
    /// 初始化SDK
    /// </summary>
    public void InitSDK()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("InitSDK");
    }

    /// <summary>
    /// 跳转到浏览器打开url
    /// </summary>
    /// <param name="url">url</param>
    public void OpenUrl(string url)
    {
        try
        {
            // Parses the URL into an android.net.Uri and wraps it in an ACTION_VIEW intent.
            AndroidJavaObject urlJv = new AndroidJavaObject("java.lang.String", url);
            AndroidJavaObject uri = new AndroidJavaClass("android.net.Uri").CallStatic<AndroidJavaObject>("parse", urlJv);
            AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", "android.intent.action.VIEW", uri);

            // Fetches the activity fresh instead of using JO.
            AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intent);
        }
        catch (System.Exception e)
        {
            // Exceptions are logged and swallowed, so callers get no sign of failure.
            Debug.Log("OpenUrl error:" + e.Message);
        }
    }

    //返回值: 0 刘海屏 1 折叠屏 2 曲线屏 3 打孔屏 -1 不支持异形屏
    public int CheckIsNotch()
    {
        // Uses the return codes listed in the comment above.
        return JO.Call<int>("CheckIsNotch");
    }

    public void SetPhoneModel(string phone_Vendor_Model_Notch)
    {   
        // Expects text of the form Vendor_Model_flag, for example "VendorA_ModelB_true". Fewer
        // than three parts throws, and an underscore inside the vendor or model shifts the fields.
        string[] infoArr =  phone_Vendor_Model_Notch.Split('_');
        AppConst.PhoneVendor = infoArr[0];
        AppConst.PhoneModel = infoArr[1];
        
        // Only the exact lowercase "true" sets the flag; "True" or any other text clears it.
        if(infoArr[2]=="true"){
            AppConst.IsNotchFlag = true;
        }else{
            AppConst.IsNotchFlag = false;
        }

    }
    //返回设备方向，常规竖屏0，左侧为刘海屏1，右侧言刘海屏2
    public void didSceneRotate(string orientation){
        // int.Parse throws on non-numeric text; the values used are 0, 1 and 2, as listed above.
        AppConst.IsNotch = int.Parse(orientation);
    }

    //使用日光节约时间
    public void UseDaylightSavingTime()
    {

    }

    //是否让用户选择使用日光节约时间
    public void UseDaylight(string noUseDaylight)
    {   
        int temptime = 0;
        // Converts hours to seconds, so "1" gives 3600. Text that is not an integer leaves the
        // existing offset unchanged.
        if(int.TryParse(noUseDaylight,out temptime))
        {
            DateTimeUtil.dayLightOffsetTime = temptime*60*60;
        }
    }

    //安卓返回个推的Cid
    public void ResultGeTuiCid(string clientid){
        // Stores the push client id as given.
        AppConst.GeTuicid = clientid;
    }

    //得到Wifi信号值
    public int getObtainWifiInfo()
    {   
        
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
       // Synchronous Java call; the integer signal value is returned to the caller.
       return JO.Call<int>("ObtainWifiInfo");
    }

    public bool getAndroidAudio()
    {
        // Uses JO without the null check.
        return JO.Call<bool>("IsAudioPermission");
    }

    public string getAndroidMemory()
    {
        return JO.Call<string>("GetMemory");
    }
    public string getAndroidMemoryInfo()
    {
        return JO.Call<string>("GetMemoryInfo");
    }

    public string getIOSMemory()
    {
        // The iOS memory getters return empty strings and are not used by the platform getters
        // below.
        return "";
    }
    public string getIOSMemoryInfo()
    {
        return "";   
    }

    public string GetPlatformMemory(){
        // The platform-level getters route to the Android calls.
        return getAndroidMemory();
    }
    public string GetPlatformMemoryInfo()
    {
        return getAndroidMemoryInfo();   
    }

    public void TouTiaoInit(string AppName,string Channel,int Aid)
    {   
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The app name, channel and numeric id are passed to Java unchanged.
        JO.Call("TouTiaoInit",AppName,Channel,Aid);
    }

    public void TouTiaosetUserUniqueID(string id){
        
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("TouTiaosetUserUniqueID",id);
    }

    public void TouTiaosetRegister(){
        
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("TouTiaosetRegister");
    }

    public void  TouTiaosetLogin(){
        
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        JO.Call("TouTiaosetLogin");
    }

    public void TouTiaosetPurchase(string content_name,string content_id,int content_num,bool is_success,int currency_amount){
        
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The purchase fields must keep this order to match the Java parameters.
        JO.Call("TouTiaosetPurchase",content_name,content_id,content_num,is_success,currency_amount);
    }

    /// <summary>
    /// 友量惠初始化
    /// </summary>
    public void YouLiangHuiInit()
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The Java method called is StartAPP, not a method named after this wrapper.
        JO.Call("StartAPP");
    }

    public void YouLiangHuisetPurchase(string type,string name, string contentID,int number,string channel,string realCurrency,int amount,bool isSuccess)
    {
        if (JO == null)
        {
            JO = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The eight purchase values are passed in declaration order; Java looks the method up by
        // this exact name and argument list.
        JO.Call("YouLiangHuisetPurchase",type,name,contentID,number,channel,realCurrency,amount,isSuccess);
    }

}
