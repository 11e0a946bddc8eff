/*
 * Tests the login screen by running a scripted play and checking its visible state, stored
 * preferences, recorded Lua requests and Android device calls. Each test builds a Play whose Lua
 * Main defines Game, which logs what the screen asks of Lua into a calls list, and L, which calls
 * the screen's instance the way the game's Lua does. Started fixes the package state before the
 * first frame and the channel after it. Calls drains the log, so each check sees only what
 * happened since the last one. PlayerPrefs, AppConst and Application are static and shared across
 * tests, so the test that changes Application.internetReachability restores it in a finally block.
 */
using System;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Farm.Tests
{
    /// <summary>The login screen, GameStartUp, on the start's Canvas.</summary>
    public class LoginTests
    {
        // Game records what the screen asks of Lua; L drives the screen as the game's Lua does.
        private const string Script = @"
local S = LuaFramework.GameStartUp
calls = {}
function rec(s) calls[#calls + 1] = s end
Game = { OnInitOK_WX = function() rec('wx') end, OnInitOK_Guest = function() rec('guest') end,
  OnGuide = function(v) rec('guide ' .. tostring(v)) end, MetaLoginBack = function(m) rec('meta ' .. m) end,
  ReconnectionLogin = function() rec('reconnect') end }
L = {}
function L.Calls() local s = table.concat(calls, ','); calls = {}; return s end
function L.StartLogin() S.Instance:StartLogin() end
function L.Meta(m) S.Instance:StartLogin233(m) end
function L.Immediate() S.Instance:ImmediateLogin() end
function L.Hide(id) S.Instance:setHideWXLoginBtn(id) end
function L.Stop(t, url, v) S.Instance:ExigenStop(t, url, v) end
";
        /// <summary>
        /// Appended to the script only when the refusal prompt should go to Lua: the panel logs
        /// title and tip, then runs the confirm callback at once, so no click on the C# TipPanel is
        /// needed.
        /// </summary>
        private const string LuaTip = "PlayerModel = { ShowMultiPanel1 = function(t, tip, link, ok) rec(t .. '|' .. tip); ok() end }";

        /// <summary>
        /// Returns the log joined with commas and clears it, so two requests read as "guide
        /// false,guest" and a later call starts empty.
        /// </summary>
        private static string Calls() => (string)Util.CallMethod("L", "Calls")[0];

        /// <summary>
        /// Checks only the object's own active flag and ignores its parents, which suits buttons
        /// that live under LoginObj.
        /// </summary>
        private static bool Active(Component c) => c.gameObject.activeSelf;

        // Global sets channel 0 in its Start, so the channel is set after the first frame.
        private static Play Started(int channel = 0, string luaExtra = "", int state = 1)
        {
            // Play's constructor clears PlayerPrefs and resets AppConst before the extra Lua is
            // written into Main.lua.
            Play play = new Play(Script + luaExtra);
            // Set before the first frame runs, so the screen's startup code already sees it.
            AppConst.PackageState = state;
            play.Run("frames 1");
            Util.SetChannelID(channel);
            // The caller owns the returned play and disposes it, which each test does with using.
            return play;
        }

        /// <summary>
        /// With no stored version the label falls back to Application.version, which Play sets to
        /// 1.0.0; with "2.3" stored the label shows that value instead.
        /// </summary>
        [Theory]
        [InlineData(null, "版本号：1.0.0")]
        [InlineData("2.3", "版本号：2.3")]
        public void SetUpShowsTheVersionAndRestoresTheInputs(string stored, string label)
        {
            using (Play play = new Play())
            {
                // The key is written only when a value is given, so the null row tests a missing
                // key rather than an empty one.
                if (stored != null) PlayerPrefs.SetString("renvonor_Farm_Vec", stored);
                // Both inputs are stored before any frame runs, so setup can copy them into
                // forceServerInput and NickNameInput.
                PlayerPrefs.SetString("Temp_Server_id", "s7");
                PlayerPrefs.SetString("Temp_Account_id", "tester");
                play.Run("frames 2");
                GameStartUp s = play.Login;
                Text version = GameObject.Find("VersionText").GetComponent<Text>();
                Text number = GameObject.Find("Text2").GetComponent<Text>();
                // After setup the tip panel, both login buttons and the event message all start
                // hidden.
                Assert.False(Active(s.TipPanel) || Active(s.WXLogin) || Active(s.GuestBtn) || Active(s.Cur_msg));
                Assert.Equal("e", number.text);
                Assert.Equal(label, version.text);
                // 0.1 is also the value the bar returns to whenever it closes itself.
                Assert.Equal(0.1f, s.SliderObj.GetComponent<Slider>().value);
                Assert.Equal("s7|tester", s.forceServerInput.text + "|" + s.NickNameInput.text);

                // RefreshVersion overwrites the placeholder "e" in Text2 with the package
                // identifier.
                GameStartUp.RefreshVersion();
                Assert.Equal("com.farm.game", number.text);
                GameStartUp.RefreshBanHao("x");
                Assert.StartsWith("运营单位：示例运营公司", s.BanHao.text);
                // The version is changed after setup to show that only reading SetVersion
                // refreshes the label: Assert.NotNull performs that read.
                PlayerPrefs.SetString("renvonor_Farm_Vec", "3.1");
                Assert.NotNull(s.SetVersion);
                Assert.Equal("版本号：3.1", version.text);
            }
        }

        [Fact]
        public void WeChatLogsInAtMostOnceASecond()
        {
            // Default channel 0 with package state 1 is the row of
            // StartLoginOffersTheChannelsLogins that shows WeChat and hides the guest button.
            using (Play play = Started())
            {
                GameStartUp s = play.Login;
                // StartLogin shows the login group and also reports the guide toggle's state
                // (false) to Lua.
                Util.CallMethod("L", "StartLogin");
                Assert.True(s.LoginObj.activeSelf && s.CenterGroup.activeSelf && s.Logo.activeSelf && Active(s.WXLogin));
                Assert.Equal("guide false", Calls());

                // The click is followed at once by a direct onClick.Invoke; only one "wx" reaches
                // Lua, so the repeat inside the same second is ignored.
                play.Run("click WXLogin");
                s.WXLogin.onClick.Invoke();
                Assert.Equal("wx", Calls());
                Assert.False(s.WXLogin.enabled);
                // A WeChat login stores Farm_IsWx as 0; the guest and Apple logins store 1.
                Assert.Equal(0, PlayerPrefs.GetInt("Farm_IsWx", -1));
                Assert.Equal("与服务器建立连接中", s.warnMsg);
                // At the default 1/30 s frame time, 29 frames is about 0.97 s, so the button stays
                // disabled.
                play.Run("frames 29");
                Assert.False(s.WXLogin.enabled);
                // The 30th frame completes 1 s, and the click that follows reaches Lua again.
                play.Run("frames 1", "click WXLogin");
                Assert.Equal("wx", Calls());
            }
        }

        [Fact]
        public void GuestAndAppleHideTheLoginButtonsAndAppleBringsThemBack()
        {
            // Channel 1502 shows the guest button and the Apple button beneath it.
            using (Play play = Started(1502))
            {
                GameStartUp s = play.Login;
                Util.CallMethod("L", "StartLogin");
                play.Run("click GuestBtn");
                // The log holds both the guide report from StartLogin and the guest login, in that
                // order.
                Assert.Equal("guide false,guest", Calls());
                Assert.Equal(1, PlayerPrefs.GetInt("Farm_IsWx"));
                Assert.False(s.LoginObj.activeSelf);

                s.ShowLoginObj();
                // Farm_IsWx is cleared first so the Apple login's write of 1 can be seen.
                PlayerPrefs.SetInt("Farm_IsWx", 0);
                play.Run("click SignWithApple");
                Assert.Equal(1, PlayerPrefs.GetInt("Farm_IsWx"));
                Assert.False(s.LoginObj.activeSelf);
                // At 1/30 s per frame, LoginObj is still hidden after 110 frames (about 3.7 s) and
                // is shown again by 126 frames (4.2 s).
                play.Run("frames 110");
                Assert.False(s.LoginObj.activeSelf);
                play.Run("frames 16");
                Assert.True(s.LoginObj.activeSelf);
            }
        }

        // channel, "farmsyvertypearr", package state → WeChat, guest, Apple and guide toggle shown; SDK logins.
        [Theory]
        [InlineData(1501, null, 1, false, false, true, false, 1)]
        [InlineData(1502, null, 1, false, true, true, false, 0)]
        [InlineData(0, "1", 1, false, true, true, false, 0)]
        [InlineData(0, null, 1, true, false, true, false, 0)]
        [InlineData(0, null, 3, true, false, false, true, 0)]
        [InlineData(2000, "1", 2, false, true, true, false, 0)]
        public void StartLoginOffersTheChannelsLogins(int channel, string verType, int state, bool wx, bool guest, bool apple, bool toggle, int sdkLogins)
        {
            // Rows: 1501 shows only Apple and sends one SDK login broadcast; 1502, or
            // "farmsyvertypearr" = "1", shows guest and Apple; plain channel 0 shows WeChat and
            // Apple; package state 3 swaps Apple for the guide toggle and the two inputs.
            using (Play play = Started(channel, "", state))
            {
                // Stored after the first frame but before StartLogin, so the value is read when
                // StartLogin runs.
                if (verType != null) PlayerPrefs.SetString("farmsyvertypearr", verType);
                GameStartUp s = play.Login;
                Util.CallMethod("L", "StartLogin");
                Assert.Equal(wx, Active(s.WXLogin));
                Assert.Equal(guest, Active(s.GuestBtn));
                Assert.Equal(apple, s.GuestBtn.transform.Find("SignWithApple").gameObject.activeSelf);
                Assert.Equal(toggle, Active(s.ToggleGuide));
                // The server and nickname inputs show only in package state 3.
                Assert.Equal(state == 3, Active(s.NickNameInput) && Active(s.forceServerInput));
                // Play.Device lists the Android calls recorded for one method name.
                Assert.Equal(sdkLogins, play.Device("SendBroadcast_Login").Count);
            }
        }

        // remembered uid, the id asked for, package state → logged straight in.
        [Theory]
        [InlineData(5, 0, 1, true)]
        [InlineData(5, 1, 1, false)]
        [InlineData(5, 0, 3, false)]
        [InlineData(0, 0, 1, false)]
        public void ARememberedUidLogsStraightInThroughWeChat(int uid, int id, int state, bool straightIn)
        {
            // Only the first row logs straight in: a uid of 5, requested id 0 and package state 1;
            // a different id, state 3 or uid 0 each leave the buttons to the player.
            using (Play play = Started())
            {
                // Overwritten after the first frame; the Hide call below is what reads it.
                AppConst.PackageState = state;
                PlayerPrefs.SetInt("sy_farm_p01_uid", uid);
                // Set to 1 so a straight WeChat login shows up as the change to 0.
                PlayerPrefs.SetInt("Farm_IsWx", 1);
                Util.CallMethod("L", "Hide", id);
                Assert.Equal(straightIn ? "wx" : "", Calls());
                Assert.Equal(straightIn, !play.Login.LoginObj.activeSelf);
                Assert.Equal(straightIn ? 0 : 1, PlayerPrefs.GetInt("Farm_IsWx"));
                // The WeChat button remains visible only when there was no straight login and id 0
                // was requested.
                Assert.Equal(!straightIn && id == 0, Active(play.Login.WXLogin));
            }
        }

        /// <summary>
        /// With no stored Farm_IsWx the immediate login uses WeChat; a stored 1 repeats the guest
        /// login.
        /// </summary>
        [Theory]
        [InlineData(null, "wx")]
        [InlineData(1, "guest")]
        public void ImmediateLoginRepeatsTheLastLoginKind(int? isWx, string login)
        {
            using (Play play = Started())
            {
                if (isWx != null) PlayerPrefs.SetInt("Farm_IsWx", isWx.Value);
                // The buttons are hidden first, yet LoginObj is expected to be active after the
                // immediate login.
                play.Login.HideLoginBtn();
                Util.CallMethod("L", "Immediate");
                Assert.Equal(login, Calls());
                Assert.True(play.Login.LoginObj.activeSelf);
            }
        }

        [Fact]
        public void TheSdkAnswerGoesToLuaAndTheGuideToggleTellsLua()
        {
            using (Play play = Started())
            {
                GameStartUp s = play.Login;
                // StartLogin233 passes the JSON string to Game.MetaLoginBack unchanged.
                Util.CallMethod("L", "Meta", "{\"uid\":9}");
                Assert.Equal("meta {\"uid\":9}", Calls());
                // After the SDK answer the WeChat button is hidden and the guest button shown.
                Assert.True(!Active(s.WXLogin) && Active(s.GuestBtn));
                // Channel 0 with package state 1 hides the toggle, so it is shown by hand before
                // it can be clicked.
                s.ToggleGuide.gameObject.SetActive(true);
                // Each click flips the toggle and reports its new value, so two clicks log true
                // and then false.
                play.Run("click ToggleGuide", "click ToggleGuide");
                Assert.Equal("guide true,guide false", Calls());
            }
        }

        [Fact]
        public void NoticeOpensAndClosesAndTheAgreementLinksOpen()
        {
            using (Play play = Started())
            {
                play.Run("click NoticeBtn");
                Assert.True(Active(play.Login.NoticePanel));
                play.Run("click NoticeCloseBtn", "click btnUseragreement", "click btnPrivacypolicy");
                Assert.False(Active(play.Login.NoticePanel));
                // Play captures the console, so each URL the screen opens appears in Output.
                Assert.Contains("OpenURL https://www.publisher.example/about.jsp?tab=2", play.Output);
                Assert.Contains("OpenURL https://www.publisher.example/about.jsp?tab=3", play.Output);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RefusingAsksWhetherToQuit(bool luaPanel)
        {
            // When LuaTip is added, PlayerModel exists and the refusal prompt is sent to Lua
            // instead of TipPanel.
            using (Play play = Started(0, luaPanel ? LuaTip : ""))
            {
                GameStartUp s = play.Login;
                play.Run("click btnRefuse");
                // LuaTip's panel runs the confirm callback at once, which leads straight to the
                // quit checked below.
                if (luaPanel) Assert.Equal("提示|确定不同意用户协议及隐私政策将退出游戏", Calls());
                else
                {
                    // This prompt has no link, so TipLink stays hidden.
                    Assert.True(Active(s.TipPanel) && !Active(s.TipLink));
                    Assert.Equal("提示|确定不同意用户协议及隐私政策将退出游戏", s.TipTitle.text + "|" + s.TipTip.text);
                    // Cancel closes the panel without asking to quit; a second refusal followed by
                    // OK quits.
                    play.Run("click TipCancel");
                    Assert.False(Application.quitRequested || Active(s.TipPanel));
                    play.Run("click btnRefuse", "click TipOk");
                }
                Assert.False(Active(s.TipPanel));
                Assert.True(Application.quitRequested);
            }
        }

        [Fact]
        public void AgreeingSetsUpTheFirstLoginOnceAndClosesThePanel()
        {
            using (Play play = Started())
            {
                GameStartUp s = play.Login;
                // Cleared first so that setting it to true on agree can be observed.
                AppConst.isFirstLogin = false;
                play.Run("click btnAgree");
                Assert.True(AppConst.isFirstLogin);
                Assert.False(Active(s.AboutUserPanel));
                // One agree stores a count of 1.
                Assert.Equal(1, PlayerPrefs.GetInt("AboutUserPanelNum"));
                // The second agree is invoked directly because the panel is already hidden; it
                // sends InitSDK and ReRequestPermissions again, so each is sent twice.
                s.btnAgree.onClick.Invoke();
                Assert.Equal(2, play.Device("InitSDK").Count);
                Assert.Equal(2, play.Device("ReRequestPermissions").Count);
                // isClickWechatBtn is never set, so agreeing starts no WeChat login.
                Assert.Equal(0, s.ticker);
                Assert.Equal("", Calls());
            }
        }

        [Fact]
        public void TheLoadingBarFillsAndClosesItselfAtOne()
        {
            using (Play play = Started())
            {
                GameStartUp s = play.Login;
                Slider slider = s.SliderObj.GetComponent<Slider>();
                // StartLoading sets IsLoading and shows the given hint.
                s.StartLoading("加载中");
                Assert.True(s.IsLoading);
                Assert.Equal("加载中", s.Hint.text);
                // Reaching a 0.5 target takes a single frame.
                s.TargetValue = 0.5f;
                play.Run("frames 1");
                Assert.Equal(0.5f, slider.value);
                // When the target reaches 1 the bar closes itself in the next frame: it is hidden,
                // IsLoading is cleared, the value returns to 0.1 and the hint is emptied.
                s.TargetValue = 1f;
                play.Run("frames 1");
                Assert.False(s.SliderObj.activeSelf || s.IsLoading);
                Assert.Equal(0.1f, slider.value);
                Assert.Equal("", s.Hint.text);

                // Thirty frames at 1/30 s is one second, by which time the bar is at the 0.6
                // target to three decimals.
                s.ShowLoadingPanel(0.6f, "下载中");
                play.Run("frames 30");
                Assert.True(s.SliderObj.activeSelf);
                Assert.Equal("下载中", s.Hint.text);
                Assert.Equal(0.6f, slider.value, 3);
                // A lower target does not pull the bar back, so it stays at 0.6.
                s.ShowLoadingPanel(0.2f);
                play.Run("frames 1");
                Assert.Equal(0.6f, slider.value, 3);
                // Sixty frames at 1/60 s still add up to one second, enough for the bar to reach 1
                // and close; the finally block restores 1/30 s even if the run throws.
                Engine.FrameTime = 1f / 60;
                try { s.ShowLoadingPanel(1f); play.Run("frames 60"); }
                finally { Engine.FrameTime = 1f / 30; }
                Assert.False(s.SliderObj.activeSelf);
                // A zero target leaves the bar hidden at its reset value.
                s.ShowLoadingPanel(0f);
                Assert.False(s.SliderObj.activeSelf);
                Assert.Equal(0.1f, slider.value);
            }
        }

        [Fact]
        public void TheConnectionHintCyclesItsDotsAndAsksForAReconnect()
        {
            using (Play play = Started(1502))
            {
                GameStartUp s = play.Login;
                Util.CallMethod("L", "StartLogin");
                // The guest login starts the connection hint.
                play.Run("click GuestBtn");
                // Clears the guide and guest entries so that only the reconnect request is checked
                // later.
                Calls();
                string hint = "与服务器建立连接中";
                // The count starts at 1, so the first tick shows two dots; at 0 the text stays.
                foreach (string dots in new[] { "..", "...", "...", ".", ".." })
                {
                    // The dots change every 9 frames: five steps over 45 frames give "..", "...",
                    // "...", "." and "..".
                    play.Run("frames 9");
                    Assert.Equal(hint + dots, s.warnMsgText.text);
                }
                // After 90 frames (3 s) no reconnect has been asked for; by 99 frames (3.3 s) Lua
                // has been asked to reconnect.
                play.Run("frames 45");
                Assert.Equal("", Calls());
                play.Run("frames 9");
                Assert.Equal("reconnect", Calls());

                // SetEvent shows Cur_msg with the given text.
                s.SetEvent("12");
                Assert.True(Active(s.Cur_msg));
                Assert.Equal("12", s.Cur_msg.text);
                // Hiding the center group also hides the logo.
                s.CenterGroupActive(false);
                Assert.False(s.CenterGroup.activeSelf || s.Logo.activeSelf);
            }
        }

        /// <summary>
        /// With no network the messages report a lost connection; with carrier data the same stop
        /// reports an update error.
        /// </summary>
        [Theory]
        [InlineData(NetworkReachability.NotReachable, "与服务器连接中断，请重启游戏", "当前无网络连接，请检查网络状态，点击确定退出游戏")]
        [InlineData(NetworkReachability.ReachableViaCarrierDataNetwork, "更新出现错误，请重启游戏", "更新错误，点击确定退出游戏")]
        public void AFailedVersionCheckAsksToQuit(NetworkReachability reach, string message, string tip)
        {
            using (Play play = Started())
            {
                // Restored to local-network reachability in the finally block, so later tests do
                // not inherit the changed value.
                Application.internetReachability = reach;
                try
                {
                    GameStartUp s = play.Login;
                    s.ShowLoadingPanel(0.5f);
                    // ExigenStop with type 1 shows HnitMsg's parent, hides the loading bar and
                    // opens a tip whose cancel quits the game.
                    Util.CallMethod("L", "Stop", 1, "", "");
                    Assert.Equal(message, s.HnitMsg.text);
                    Assert.True(s.HnitMsg.transform.parent.gameObject.activeSelf);
                    Assert.False(s.SliderObj.activeSelf);
                    Assert.Equal(tip, s.TipTip.text);
                    play.Run("click TipCancel");
                    Assert.True(Application.quitRequested);
                }
                finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
            }
        }

        [Fact]
        public void AnUpdateStartsTheApkDownloadOrOpensTheStore()
        {
            using (Play play = Started())
            {
                // Type 2 with an empty URL starts no download, so no DownloadApk object exists.
                Util.CallMethod("L", "Stop", 2, "", "2.0");
                Assert.Null(GameObject.Find("DownloadApk"));
                Util.CallMethod("L", "Stop", 2, "file:///no/such/farm.apk", "2.0");
                // The download starts over later frames, so the test polls for up to 100 frames
                // until it is logged.
                for (int i = 0; i < 100 && !play.Output.Contains("DownloadApk"); i++) play.Run("frames 1");
                Assert.Contains("DownloadApk: file:///no/such/farm.apk", play.Output);
                // OpenAppStore opens the given URL, which appears in the captured console.
                play.Login.OpenAppStore("https://store.example/farm");
                Assert.Contains("OpenURL https://store.example/farm", play.Output);
            }
        }

        [Theory]
        [InlineData(true, 1024f)]
        [InlineData(false, 4096f)]
        public void CheckMemoryAsksTheDeviceAndElseGives1024(bool throws, float free)
        {
            using (Play play = Started())
            {
                // The Android stub either throws the given exception or returns 4096; a throw
                // makes CheckMemory fall back to 1024.
                AndroidJavaObject.answers["GetFreeDiskSpace"] = throws ? new InvalidOperationException("no device") : 4096L;
                Assert.Equal(free, play.Login.CheckMemory());
                // In both cases the device is asked exactly once.
                Assert.Single(play.Device("GetFreeDiskSpace"));
            }
        }
    }
}
