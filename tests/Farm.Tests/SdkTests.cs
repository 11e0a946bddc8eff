/*
 * Exercises SDKManager's calls to the Android activity and the answers that come back, along with
 * photo loading and upload, the APK update download and the socket debug panel. Outgoing calls are
 * read from AndroidJavaObject.calls, and canned results are set through AndroidJavaObject.answers.
 * Lua handlers record into a log that Log() joins with semicolons and clears. Tests that use the
 * network run a one-request HttpListener or a TcpListener on loopback and pump frames with Until
 * while background work finishes.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using FairyGUI;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Farm.Tests;

// SDKManager's device calls and answers, photos, the APK update and the socket debug panel.
public class SdkTests
{
    /// <summary>
    /// rec joins each argument's tostring with spaces, so a callback given code 0 records 'text 0'.
    /// Each of the four PlayerModel handlers records its own name followed by the message.
    /// </summary>
    private const string Lua = @"
log = {}
local function rec(...) local t = {} for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end log[#log + 1] = table.concat(t, ' ') end
Game = { MetaLoginBack = function(m) rec('meta', m) end, Img = function() return img end }
function Game.Cb(tag) return function(code) rec(tag, code) end end
function Game.Log() local s = table.concat(log, ';'); log = {}; return s end
PlayerModel, Network, NotificationManager = {}, { C2SShareReq = function() rec('share') end }, {}
for _, n in ipairs({'ShowFlyTxt', 'MetaPayBack', 'GetADLKMsg', 'GetADChuanshanjiaMsg'}) do PlayerModel[n] = function(m) rec(n, m) end end
function NotificationManager.PushNotificationEvent(p) rec('push', p) end
CertificationPanel = { OnChangePhotoImg = function(t) img = t end, UploadFinishPNG = function(i, u) rec('fin', i, u) end, UploadPNG = function(s) rec('up', s) end }
";

    /// <summary>
    /// One frame lets the startup scene create SDKManager.m_instance and the login panel before a
    /// test uses them.
    /// </summary>
    private static Play Start() => new Play(Lua).Run("frames 1");
    private static LuaFunction Cb(string tag) => (LuaFunction)Util.CallMethod("Game", "Cb", tag)[0];
    private static string Log() => (string)Util.CallMethod("Game", "Log")[0];
    // The activity's calls (or one method's with arguments) as "method(args)"; a device object shows as obj.
    private static string Calls(string method = null) => string.Join(";", AndroidJavaObject.calls
        .Where(c => method == null ? c.className == "currentActivity" && c.method != "isWeChatAppInstalled" : c.method == method && c.args.Length > 0)
        .Select(c => (method == "<init>" ? c.className : c.method) + "(" + string.Join(",", c.args.Select(a => a is AndroidJavaObject ? "obj" : a)) + ")"));
    // PayResult is a private Unity message and the engine stand-in has no public SendMessage.
    private static void Pay(SDKManager sdk, string resp) => typeof(SDKManager).GetMethod("PayResult", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sdk, new object[] { resp });

    /// <summary>
    /// Polls up to 300 frames and sleeps 10 ms after each so thread-pool work such as downloads can
    /// progress. It then asserts the condition, so a timeout fails the test instead of passing
    /// quietly.
    /// </summary>
    private static void Until(Play play, Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++) { play.Run("frames 1"); Thread.Sleep(10); }
        Assert.True(done());
    }

    /// <summary>
    /// Port 0 lets the system pick a free loopback port.
    /// </summary>
    private static TcpListener Listen() { TcpListener l = new(IPAddress.Loopback, 0); l.Start(); return l; }
    private static int Port(TcpListener l) => ((IPEndPoint)l.LocalEndpoint).Port;
    /// <summary>
    /// Binds a free port and releases it at once, giving a URL where nothing listens. Used as is,
    /// it gives a refused connection; Serve reuses it as its listener prefix.
    /// </summary>
    private static string ClosedUrl() { TcpListener l = Listen(); int port = Port(l); l.Stop(); return "http://127.0.0.1:" + port + "/"; }

    // A one-request HTTP server on 127.0.0.1 at url; the task gives the request's body.
    private static Task<string> Serve(int status, string reply, out string url)
    {
        HttpListener listener = new();
        listener.Prefixes.Add(url = ClosedUrl());
        listener.Start();
        return Task.Run(async () =>
        {
            HttpListenerContext c = await listener.GetContextAsync();
            // Latin-1 maps each byte to one char, so the whole multipart body, image bytes
            // included, can be searched as a string.
            string body = new StreamReader(c.Request.InputStream, Encoding.Latin1).ReadToEnd();
            c.Response.StatusCode = status;
            await c.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(reply));
            c.Response.Close();
            // The listener closes after the first request, so each Serve answers only once.
            listener.Close();
            return body;
        });
    }

    [Fact]
    public void WeChatCallsNeedWeChatAndEachAnswerCallsLuaOnce()
    {
        using Play play = Start();
        SDKManager sdk = SDKManager.m_instance;
        // Clearing the recorded calls leaves only this test's activity calls for Calls().
        AndroidJavaObject.calls.Clear();
        sdk.SendText2wx("f", "hi", 1, Cb("text"));
        sdk.WxShare("f", "url", "t", "u", "b", "i", "fn", Cb("mini"));
        sdk.WxShareImage("f", 1, "/p.png", Cb("img"));
        sdk.WxShareUrl("f", "url", "t", "d", "/p.png", true, Cb("url"));
        sdk.GoToWX(); sdk.JumpToWeixin("farm");
        // Without an installed-check answer, all six calls stop before reaching the activity, and
        // each shows the same fly text.
        Assert.Equal("", Calls());
        Assert.Equal(string.Join(";", Enumerable.Repeat("ShowFlyTxt 没有检测到微信，暂时无法使用该功能！", 6)), Log());

        // From here the installed check answers true, so each call reaches the activity.
        AndroidJavaObject.answers["isWeChatAppInstalled"] = true;
        // Each answer goes to the callback stored by the call before it, so the login answer 'c1'
        // reaches the login callback.
        sdk.WxLogin(Cb("login")); sdk.AuthorizeToWx("c1");
        sdk.SendText2wx("f", "hi", 1, Cb("text")); sdk.SendTextResult("0");
        sdk.WxShare("f", "url", "t", "u", "b", "i", "fn", Cb("mini")); sdk.ShareToWx("1");
        AppConst.PackageState = 2;
        // With PackageState 2, the mini-program type argument becomes 2 instead of 0, and 's'
        // fills the slot that was empty before. The null callback records nothing.
        sdk.WxShare("f", "url", "t", "u", "b", "i", "fn", null, "s");
        sdk.WxShareImage("f", 1, "/p.png", Cb("img")); sdk.ShareToWx("2");
        sdk.WxShareUrl("f", "url", "t", "d", "/p.png", true, Cb("url")); sdk.ShareUrlResult("3");
        sdk.WxPay("order", Cb("pay")); Pay(sdk, "ok");
        sdk.GetUserlocation(Cb("loc")); sdk.GeDeresult("here");
        sdk.GoToWX(); sdk.JumpToWeixin("farm");
        // Each share-type result first records the server share request, then the stored callback
        // with its code.
        Assert.Equal("login c1;share;text 0;share;mini 1;share;img 2;share;url 3;pay ok;loc here", Log());
        Assert.Equal("ReqLogin();SendText2WX(hi,1);sendMiniApps(0,t,u,b,i,url,,fn);sendMiniApps(2,t,u,b,i,url,s,fn);shareIMG2WX(1,/p.png);" +
            "ShareLinkUrl(url,t,d,/p.png,True);wxPay(order);GetMapinfo();GotoWX();JumpToWeixin(farm)", Calls());

        // A second answer calls no callback again; the share answers still tell the server.
        sdk.AuthorizeToWx("c1"); sdk.SendTextResult("0"); sdk.ShareToWx("1"); sdk.ShareUrlResult("3"); Pay(sdk, "ok"); sdk.GeDeresult("x");
        // Callbacks are cleared after their first answer. Only the text, mini-program and link
        // results still record the server share request.
        Assert.Equal("share;share;share", Log());
    }

    [Fact]
    public void MetaAdsAnalyticsNotificationsAndSystemCallsGoToTheActivity()
    {
        using Play play = Start();
        SDKManager sdk = SDKManager.m_instance;
        // The first order carries a padded product name and the second a null one, so the
        // signature is shown for both cases.
        sdk.MetaPay233("7", "s1", 600, "wx", "pc", " gem ", "1", "o9", "123");
        sdk.MetaPay233("7", "s1", 600, "wx", "pc", null, "1", "o9", "123");
        // Signed: values trimmed, nulls left out, the secret added; then CreateSign drops 8 characters and upper-cases.
        Func<string, string> sign = pn => ("cpUid=7&cpSid=s1&payAmount=600&payType=wx&productCode=pc&" + pn + "productCount=1&appKey=YOUR_APP_KEY&cpOrderId=o9&timestamp=123&secret=YOUR_APP_SECRET").Substring(8).ToUpper();
        // The broadcast passes the product name untrimmed and a null one as empty. The signature
        // uses the trimmed name or drops the field. In the expected value, Substring(8) removes
        // 'cpUid=7&', which is exactly 8 characters.
        Assert.Equal($"SendBroadcast_Pay(7,s1,600,wx,pc, gem ,1,YOUR_APP_KEY,o9,123,{sign("productName=gem&")});SendBroadcast_Pay(7,s1,600,wx,pc,,1,YOUR_APP_KEY,o9,123,{sign("")})", Calls("SendBroadcast_Pay"));

        AndroidJavaObject.calls.Clear();
        // MetaLoginBack passes its message to Lua and also makes the guest login button visible.
        sdk.MetaLogin233(); sdk.MetaLoginBack("m"); sdk.MetaPayBack("paid");
        sdk.PlayAD_LK("7"); sdk.PlayAD_CallBack_LK("Test");
        sdk.LoadAD(3); sdk.ShowAD(3, "id"); sdk.CloseNativeExpressAD(); sdk.SetChuanshanjiaADMsg("shown");
        sdk.UMPay("6", 1, 60); sdk.UMEvent("e", "7"); sdk.EventReport(2, "p");
        sdk.SetAliyunNotifictionParam("k=v");
        sdk.ScheduleLocalNotification("k", "t", "b", "2017-12-19 16:08:00", 1); sdk.CancelAllLocalNotification();
        // CopyString builds Java strings for the text and a label and sets the clipboard through
        // the system service. OpenUrl wraps the URL in a VIEW Intent and starts it.
        sdk.CopyString("code"); sdk.OpenUrl("http://x/"); sdk.ResetApplication();
        // Only answers that have Lua handlers appear in the log, in call order.
        Assert.Equal("meta m;MetaPayBack paid;GetADLKMsg Test;GetADChuanshanjiaMsg shown;push k=v", Log());
        Assert.True(play.Login.GuestBtn.gameObject.activeSelf);
        Assert.Equal("SendBroadcast_Login();PlayAD_LK(7);LoadAD(3);ShowAD(3,id);CloseNativeExpressAD();UMpay(6,1,60);UMEvent(e,7);EventReport(2,p);" +
            "ScheduleLocalNotification(k,t,b,2017-12-19 16:08:00);CancelLocalNotification();getSystemService(obj);getApplicationContext();" +
            "startActivity(obj);ResetApplication()", Calls());
        Assert.Equal("java.lang.String(code);java.lang.String(Label);java.lang.String(http://x/);android.content.Intent(android.intent.action.VIEW,obj)", Calls("<init>"));
        Assert.Equal("setPrimaryClip(obj)", Calls("setPrimaryClip"));

        // An exception answer makes startActivity throw; OpenUrl catches it and writes the message
        // to the output.
        AndroidJavaObject.answers["startActivity"] = new Exception("no browser");
        sdk.OpenUrl("http://x/");
        Assert.Contains("OpenUrl error:no browser", play.Output);
    }

    [Fact]
    public void DeviceAnswersFillAppConst()
    {
        using Play play = Start();
        SDKManager sdk = SDKManager.m_instance;
        sdk.UA_MODEL("{\"UA\":\"Mozilla\",\"MODEL\":\"P40\"}");
        // The answer is split on underscores into vendor, model and the notch flag.
        sdk.SetPhoneModel("vendor_model_true");
        Assert.Equal(("Mozilla", "P40", "vendor", "model", true), (AppConst.UA, AppConst.MODEL, AppConst.PhoneVendor, AppConst.PhoneModel, AppConst.IsNotchFlag));
        sdk.SetPhoneModel("v_m_false");
        sdk.didSceneRotate("2"); sdk.DeviceID("idfa"); sdk.FormId("12"); sdk.SplashInfo("splash"); sdk.BindingAliyun("ali"); sdk.ResultGeTuiCid("cid");
        // '1' sets a one-hour (3600 s) daylight offset, and the later 'no' leaves it unchanged.
        sdk.UseDaylight("1"); sdk.UseDaylight("no");
        Assert.Equal((false, 2, "idfa", 12, "splash", "ali", "ali", "cid", 3600), (AppConst.IsNotchFlag, AppConst.IsNotch, AppConst.IDFA, AppConst.FormId, AppConst.SplashInfo,
            AppConst.AliyunDeviceID, CertificationUtil.DeviceID, AppConst.GeTuicid, DateTimeUtil.dayLightOffsetTime));
        // Resets the static offset so other tests start without it.
        DateTimeUtil.dayLightOffsetTime = 0;
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(5, 1)]
    [InlineData(6, 0)] // more than 5 short tokens: it gives up
    public void AsaTokenIsSentOnceAndOnlyWhenLong(int shortTokens, int sent)
    {
        using Play play = Start();
        // Logging is switched on so the send leaves a CheckPoint line to count.
        Util.SetLogState(1);
        for (int i = 0; i < shortTokens; i++) SDKManager.m_instance.IOSsendASA("short");
        // The long token is offered twice but sent at most once; after six short tokens it is not
        // sent at all.
        SDKManager.m_instance.IOSsendASA("a-token-longer-than-20");
        SDKManager.m_instance.IOSsendASA("a-token-longer-than-20");
        Assert.Equal(sent, Regex.Matches(play.Output, "CheckPoint ASA: a-token").Count);
    }

    [Fact]
    public void PhotosOpenTheAlbumOrCameraLoadTheImageAndSaveTheQRCode()
    {
        using Play play = Start();
        SDKManager sdk = SDKManager.m_instance;
        string dir = Util.DataPath + "PhotoImg", file = Util.DataPath + "UserQRcode/FarmQRCode.png";
        // Option 0 asks for a saved photo sized 500 by 300 and option 1 for a camera shot with no
        // size, both into dir and answered to CertificationPanel. Option 2 calls nothing.
        sdk.ChoosePhotoOption("0"); sdk.ChoosePhotoOption("1"); sdk.ChoosePhotoOption("2");
        Assert.Equal($"TakePhoto(takeSave,{dir},500,300,CertificationPanel);TakePhoto(takePhoto,{dir},0,0,CertificationPanel)", Calls("TakePhoto"));

        Directory.CreateDirectory(dir);
        File.WriteAllBytes(dir + "/image.jpg", new byte[] { 1, 2, 3 });
        // An answer naming another panel loads nothing.
        sdk.onImagePath("CertificationPanelFail");
        play.Run("frames 3");
        Assert.Null(Util.CallMethod("Game", "Img")[0]);
        sdk.onImagePath("CertificationPanel");
        // The matching name loads dir/image.jpg in the background. The texture reaches Lua through
        // OnChangePhotoImg and keeps the file's bytes.
        Until(play, () => Util.CallMethod("Game", "Img")[0] != null);
        Texture2D tex = (Texture2D)Util.CallMethod("Game", "Img")[0];
        Assert.Equal(new byte[] { 1, 2, 3 }, tex.EncodeToJPG());

        // The QR code is written under the data path, then the activity copies it into the camera
        // folder.
        sdk.SaveQRCodeToAlbum(tex);
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(file));
        Assert.Equal($"copyFile({file},/mnt/sdcard/DCIM/Camera,/mnt/sdcard/DCIM/Camera/FarmQRCode.png)", Calls("copyFile"));
    }

    [Theory]
    [InlineData("{\"status\":0,\"index\":3,\"url\":\"u\"}", "fin 3 u")]
    [InlineData("{\"status\":5}", "up 5")]
    [InlineData(null, "ShowFlyTxt 上传图片失败！")] // connection refused
    public async Task UploadPostsTheImageAndTellsThePanel(string reply, string told)
    {
        using Play play = Start();
        string url = ClosedUrl();
        // With no reply, the closed URL is kept, so the post is refused.
        Task<string> body = reply == null ? null : Serve(200, reply, out url);
        Texture2D tex = new(2, 2);
        tex.LoadImage(Encoding.ASCII.GetBytes("JPEGDATA"));
        // Uploads for CertificationPanel with uid 7, index 2 and signature sig9. A status 0 reply
        // calls UploadFinishPNG with the index and url, any other status calls UploadPNG with it,
        // and a failure shows a fly text.
        SDKManager.m_instance.SetUpLoadPng(new NTexture(tex), "CertificationPanel", url, 7, 2, "sig9");
        string log = "";
        // Log() clears on each read, so entries are appended until something arrives.
        Until(play, () => (log += Log()) != "");
        Assert.Equal(told, log);
        // The posted multipart body holds each form field and the image file part.
        if (reply != null)
            foreach (string part in new[] { "name=uid\r\n\r\n7\r\n", "name=index\r\n\r\n2\r\n", "name=sig\r\n\r\nsig9\r\n", "name=avatarPicture; filename=image.jpg", "JPEGDATA" })
                Assert.Contains(part, await body);
    }

    [Theory]
    [InlineData(200)]
    [InlineData(404)]
    public void ApkUpdateDownloadsKeepsAndInstallsOrLogsTheFailure(int status)
    {
        using Play play = Start();
        Serve(status, "APK", out string url);
        // Version 2.1 is downloaded from url to farm_2.1.apk under the data path.
        play.Login.ExigenStop(2, url, "2.1");
        string apk = Util.DataPath + "farm_2.1.apk";
        // Waits for either the install call or the logged 404 failure.
        Until(play, () => Calls("InstallApk") != "" || play.Output.Contains("Error: DownloadApk: " + url + " Response status code does not indicate success: 404"));
        Assert.Equal(status == 200 ? $"InstallApk({apk})" : "", Calls("InstallApk"));
        // A 200 download is kept and installed; a 404 leaves no file behind.
        Assert.Equal(status == 200 ? "APK" : null, File.Exists(apk) ? File.ReadAllText(apk) : null);
    }

    [Fact]
    public void SocketPanelShowsConnectionHeartbeatDelaysAndTheList()
    {
        using Play play = Start();
        WarnShowSocketPanel panel = WarnShowSocketPanel.Instance;
        // The panel instance is parented to the scene's Canvas.
        Assert.Same(GameObject.Find("Canvas").transform, panel.transform.parent);
        Func<int, string> row = i => panel.showTextList[i].text;

        // Row 0: connected only with exactly one open connection.
        TcpListener server = Listen();
        string states = "";
        for (int n = 0; n < 3; n++)
        {
            // Each pass adds one more connection to the same server before a frame refreshes the
            // panel. Zero connections read as disconnected, one as connected, and two as
            // disconnected again.
            if (n > 0) LuaHelper.GetNetManager().SendConnect("127.0.0.1", Port(server));
            play.Run("frames 1");
            states += row(0) + ";";
        }
        Assert.Equal("socket 已断开;socket 链接中;socket 已断开;", states);
        TcpClient a = server.AcceptTcpClient(), b = server.AcceptTcpClient();
        // Closing one of the two accepted sockets leaves one open, which shows as connected;
        // closing the other shows disconnected.
        a.Close();
        Until(play, () => row(0) == "socket 链接中");
        b.Close();
        Until(play, () => row(0) == "socket 已断开");
        server.Stop();

        // Heartbeat: the gap from the last reply (633 pairs with 622) to the next send.
        Func<long> gap = () => long.Parse(Regex.Match(row(1), "^心跳请求 (\\d+) 毫秒$").Groups[1].Value);
        // A send right after the reply shows a gap under 50 ms on row 1. A send 60 ms later shows
        // at least 50 ms.
        panel.setAddSandID(622);
        Thread.Sleep(60);
        panel.setAddReturnSocket(633); panel.setAddSandID(622);
        Assert.InRange(gap(), 0, 49);
        Thread.Sleep(60);
        panel.setAddSandID(622);
        Assert.InRange(gap(), 50, 5000);

        // Only a reply more than 500 ms after its send shows on row 2.
        panel.setAddSandID(577); panel.setAddReturnSocket(578);
        // A reply right after its send stays off row 2.
        Assert.Equal("", row(2) ?? "");
        panel.setAddSandID(579); panel.setAddSandID(608);
        Thread.Sleep(600);
        // After 600 ms, row 2 shows the reply as code 580 with a three- or four-digit delay.
        panel.setAddReturnSocket(581);
        Assert.Matches("^code =580用时 \\d{3,4} 豪秒$", row(2));

        // The list: replied codes but the heartbeat, by main code; each call toggles it.
        Func<string> rows = () => string.Join(";", UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>()
            .Where(t => t.transform.parent == panel.items_parent_go.transform).Select(t => Regex.Replace(t.text, "\\d+毫秒", "N")));
        // Showing the list builds one row per replied code except the heartbeat. Replies 578 and
        // 581, and later 609, appear as 577, 580 and 608.
        panel.setShowList();
        Assert.True(panel.scroll_go.activeSelf);
        Assert.Equal("577 使用了 N;580 使用了 N", rows());
        panel.setShowList();
        Assert.False(panel.scroll_go.activeSelf);
        // A reply that arrives while the list is hidden appears when the list is shown again.
        panel.setAddReturnSocket(609);
        panel.setShowList();
        Assert.Equal("577 使用了 N;580 使用了 N;608 使用了 N", rows());
    }
}
