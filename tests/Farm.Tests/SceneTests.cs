/*
 * Drives the game's scene flow through a Play harness that runs scripted frames, key presses and
 * pause events against a small Lua state. The Lua chunk records calls into a log that Log() reads
 * and clears, so each assertion sees only what happened since the previous read. The tests cover
 * the loading manager handing a callback to the target scene, the loading panel's bar, cow, cover
 * and tips, the quit prompt and pause handling, and the loading animation's switch to its second
 * idle.
 */
using LuaFramework;
using LuaInterface;
using Spine.Unity;
using StartUp;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Farm.Tests
{
    /// <summary>Scene switching, the loading screen, quit and pause, the loading animation.</summary>
    public class SceneTests
    {
        // Lua records into log; Game.Log returns and clears it.
        private const string Lua = @"
log = {}
local function rec(s) log[#log + 1] = s end
tips = 0
Game = {
  Log = function() local s = table.concat(log, ','); log = {}; return s end,
  GetCb = function(tag, fail) return function() rec(tag); if fail then error('cb failed') end end end,
  Tips = function() return tips end,
  GetLoginTip = function() tips = tips + 1; if tips == 3 then return end; return 'tip' .. tips end,
}
PlayerModel = {
  ShowMultiPanel1 = function(title, text, ok, cancel) rec(title .. '|' .. text); panel = { ok, cancel } end,
  Ok = function() panel[1]() end,
  Cancel = function() panel[2]() end,
  SoketDisconnect = function(code) rec('socket' .. code) end,
}
BuildingModel = { RefreshBuildingNotificationList = function() rec('refresh') end }
SettingModel = { C2SLogOutReq = function(n) rec('logout' .. n) end }
NotificationManager = { NewPlayerNotifiction = function() rec('notify') end }
";

        /// <summary>
        /// Returns the comma-joined records since the last call and empties the Lua log, so a
        /// second call in a row returns an empty string.
        /// </summary>
        private static string Log() => (string)Util.CallMethod("Game", "Log")[0];

        /// <summary>
        /// Wraps a Lua closure that records tag when called, then raises 'cb failed' if fail is
        /// true; the tests check that the game disposes it after use.
        /// </summary>
        private static LuaFunction Callback(string tag, bool fail = false) => (LuaFunction)Util.CallMethod("Game", "GetCb", tag, fail)[0];

        /// <summary>
        /// Read after frame commands, since a scene change only shows once frames have run.
        /// </summary>
        private static string Scene => SceneManager.GetActiveScene().name;

        [Fact]
        public void LoadingGlobalRunsTheCallbackOnceInTheTargetAndRoutesMessagesByScene()
        {
            using (Play play = new Play(Lua))
            {
                // One frame brings up the first scene, and SetCurEvent writes to that scene's
                // login panel.
                play.Run("frames 1");
                LoadingGlobal.Instance.SetCurEvent("login msg");
                Assert.Equal("login msg", play.Login.Cur_msg.text);

                LuaFunction cb = Callback("maps");
                // Both requests are made before any frame runs. The next frame shows the
                // intermediate Loading scene with the farm id stored, and the callback has not run
                // yet.
                LoadingGlobal.Instance.loadScene("maps", cb);
                LoadingGlobal.Instance.loadMapsScene("maps", 7);
                play.Run("frames 1");
                Assert.Equal("Loading", Scene);
                Assert.Equal(7, LoadingGlobal.Instance.farm_fid);
                Assert.Equal("", Log());
                LoadingGlobal.Instance.SetCurEvent("loading msg");
                // In the Loading scene the message goes to that scene's panel row, which
                // SetCurEvent also makes visible.
                Text row = GameObject.Find("Canvas").GetComponent<LoadingPanel>().Cur_msg;
                Assert.True(row.gameObject.activeSelf);
                Assert.Equal("loading msg", row.text);

                // Loading takes a varying number of frames, so this waits up to 300 frames and
                // then three more for the callback to fire; the log shows it ran exactly once.
                for (int i = 0; i < 300 && Scene != "maps"; i++) play.Run("frames 1");
                play.Run("frames 3");
                Assert.Equal("maps", Scene);
                Assert.Equal("maps", Log());
                // Calling the callback again raises a disposed error, so it was released, while
                // the output shows the game never called it after release.
                Assert.Contains("disposed", Assert.Throws<LuaException>(() => cb.Call()).Message);
                Assert.DoesNotContain("disposed", play.Output);
                // The maps scene has no loading panel, so this message must be dropped without an
                // error.
                LoadingGlobal.Instance.SetCurEvent("ignored");

                // A failing callback is logged and disposed all the same.
                LuaFunction bad = Callback("bad", true);
                LoadingGlobal.Instance.loadScene("StartUp", bad);
                // Here the harness switches the scene directly instead of going through Loading,
                // and the callback still runs on arrival.
                play.Run("scene StartUp", "frames 3");
                Assert.Equal("bad", Log());
                // The Lua error goes to the output instead of escaping, and the callback is
                // disposed anyway.
                Assert.Contains("cb failed", play.Output);
                Assert.Contains("disposed", Assert.Throws<LuaException>(() => bad.Call()).Message);
                Assert.DoesNotContain("disposed", play.Output);
            }
        }

        [Fact]
        public void LoadingPanelFillsTheBarMovesTheCowShowsTipsAndActivatesAtFull()
        {
            using (Play play = new Play(Lua))
            {
                play.Run("frames 1");
                // Loading starts at fill 0. The panel found after the next frame belongs to the
                // Loading scene, and WWWHelper exists there.
                LoadingGlobal.Instance.loadMapsScene("maps", 1);
                play.Run("frames 1");
                LoadingPanel panel = GameObject.Find("Canvas").GetComponent<LoadingPanel>();
                Image bar = panel.loadingSlider;
                Transform cow = panel.loadingCow.transform;
                Assert.False(panel.Cur_msg.gameObject.activeSelf);
                Assert.NotNull(GameObject.Find("WWWHelper"));

                // Bar 500+5, cow half 40: held at the left stop, cover at least 26.
                play.Run("frames 1");
                // At speed 1 each frame moves the fill a thirtieth of the way to 1: 0 becomes
                // 1/30, then 1/30 + (29/30)/30. The cow's unclamped x would be (1/30 − 0.5)·505 +
                // 6 ≈ −229.7, so it is held at the left stop, −252.5 + 40 + 6 = −206.5.
                Assert.Equal(1f / 30, bar.fillAmount, 4);
                Assert.Equal(-206.5f, cow.localPosition.x, 3);
                // The cover would be 505/30 ≈ 16.8 wide, so its 26 minimum applies.
                Assert.Equal(26f, panel.newSliderImage.sizeDelta.x, 3);
                play.Run("frames 1");
                Assert.Equal(1f / 30 + (1 - 1f / 30) / 30, bar.fillAmount, 4);

                // Held still (speed 0), the tips come at 0.5 s and then every 5 s; a missing tip keeps the last.
                panel.loadingSpeed = 0;
                bar.fillAmount = 0.3f;
                // Speed 0 freezes the fill so positions can be checked at set values. Each frame
                // counts as 1/30 s, so the 15th frame reaches the first tip at 0.5 s.
                play.Run("frames 12");
                Assert.Equal("", panel.TipLogin.text);
                play.Run("frames 3");
                Assert.Equal("提示：tip1", panel.TipLogin.text);
                // At fill 0.3 the cow is at (0.3 − 0.5)·505 + 6 = −95 and the cover is 0.3·505 =
                // 151.5 wide, both inside their limits.
                Assert.Equal((0.3f - 0.5f) * 505 + 6, cow.localPosition.x, 3);
                Assert.Equal(0.3f * 505, panel.newSliderImage.sizeDelta.x, 3);
                // After 156 frames (5.2 s) the second tip, due at 5.5 s (frame 165), has not
                // appeared yet; 10 more frames pass that point.
                play.Run("frames 141");
                Assert.Equal("提示：tip1", panel.TipLogin.text);
                play.Run("frames 10");
                Assert.Equal("提示：tip2", panel.TipLogin.text);
                // At frame 315 (10.5 s) the panel asks for a third tip. The Lua returns nothing,
                // so the text stays, and the counter shows the request was made.
                play.Run("frames 150");
                Assert.Equal("提示：tip2", panel.TipLogin.text);
                Assert.Equal(3.0, Util.CallMethod("Game", "Tips")[0]);

                bar.fillAmount = 0.7f;
                play.Run("frames 1");
                Assert.Equal((0.7f - 0.5f) * 505 + 6, cow.localPosition.x, 3);
                bar.fillAmount = 0.95f;
                play.Run("frames 1");
                // At 0.95 the raw x is 0.45·505 + 6 = 233.25, which is clamped to the right stop,
                // 252.5 − 40 + 6 = 218.5. One frame later the cow is at 252.5 − 40 = 212.5.
                Assert.Equal(218.5f, cow.localPosition.x, 3);
                play.Run("frames 1");
                Assert.Equal(212.5f, cow.localPosition.x, 3);

                panel.loadingSpeed = 1;
                // With speed restored, the fill reaches exactly 1 within 100 frames. By then the
                // target frame rate set here to 60 is back at 30, and the switch to maps waits one
                // more frame.
                Application.targetFrameRate = 60;
                for (int i = 0; i < 100 && bar.fillAmount < 1; i++) play.Run("frames 1");
                Assert.Equal(1f, bar.fillAmount);
                Assert.Equal(30, Application.targetFrameRate);
                Assert.Equal("Loading", Scene);
                play.Run("frames 1");
                Assert.Equal("maps", Scene);
                Assert.NotNull(GameObject.Find("WWWHelper"));
                // Unity's overloaded == reports the panel as destroyed along with its scene, while
                // WWWHelper carries over.
                Assert.True(panel == null);

                // In a scene of another name the panel loads nothing and lays out its empty bar.
                SceneManager.Register("Shop", () => typeof(Scenes).GetMethod("BuildLoading", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
                play.Run("scene Shop", "frames 3");
                panel = GameObject.Find("Canvas").GetComponent<LoadingPanel>();
                // Here the bar stays empty and the cow sits at the left stop, with no exception
                // logged.
                Assert.Equal(0f, panel.loadingSlider.fillAmount);
                Assert.Equal(-206.5f, panel.loadingCow.transform.localPosition.x, 3);
                Assert.Equal("Shop", Scene);
                Assert.DoesNotContain("Exception", play.Output);
            }
        }

        [Fact]
        public void EscapeTwiceAsksBeforeQuittingAndPauseTellsTheDevice()
        {
            using (Play play = new Play(Lua))
            {
                // Escape, then Home 30 frames (1 s) later, counts as the second press and opens
                // one confirm panel.
                play.Run("frames 1", "key Escape", "frames 30", "key Home", "frames 1");
                Assert.Equal("提示|是否退出游戏？", Log());
                // Cancel runs the panel's stored second callback, so the next pair of presses can
                // prompt again.
                Util.CallMethod("PlayerModel", "Cancel");
                play.Run("key Escape", "frames 1", "key Escape", "frames 1");
                Assert.Equal("提示|是否退出游戏？", Log());
                Util.CallMethod("PlayerModel", "Cancel");

                // A press after 4 s starts a new window.
                play.Run("key Escape", "frames 125", "key Escape", "frames 1");
                Assert.Equal("", Log());
                // The first pair is 125 frames (about 4.2 s) apart, so its second press only
                // starts a new window. A press 100 frames (3.3 s) later falls inside that window
                // and prompts.
                play.Run("frames 100", "key Escape", "frames 1");
                Assert.Equal("提示|是否退出游戏？", Log());

                // Without a user id, pause and resume send nothing to Lua.
                play.Run("pause", "resume");
                Assert.Equal("", Log());
                AppConst.UserId = "42";
                play.Run("pause", "resume");
                // With a user id, pause sends socket code 101 and resume sends 100. The device
                // hooks count both pause and resume pairs, with or without the user id.
                Assert.Equal("socket101,socket100", Log());
                Assert.Equal(2, play.Device("UMOnPause").Count);
                Assert.Equal(2, play.Device("UMonResume").Count);

                // Confirming requests quit and refreshes the notification list at once; the logout
                // request (argument 2) and the new-player notification follow on the next frame.
                Util.CallMethod("PlayerModel", "Ok");
                Assert.True(Application.quitRequested);
                Assert.Equal("refresh", Log());
                play.Run("frames 1");
                Assert.Equal("logout2,notify", Log());
            }
        }

        [Fact]
        public void TheLoadingAnimationTurnsToLoopingIdle2OnItsFirstEndAfterHalfASecond()
        {
            using (Play play = new Play())
            {
                // After 10 frames (a third of a second), an animation end keeps the non-looping
                // idle1.
                play.Run("frames 10");
                SkeletonAnimation spine = GameObject.Find("LoadingSpine").GetComponent<SkeletonAnimation>();
                spine.EndAnimation();
                Assert.Equal("idle1", spine.AnimationName);
                Assert.False(spine.loop);
                // At 20 frames the half second has passed, so the next end switches to looping
                // idle2.
                play.Run("frames 10");
                spine.EndAnimation();
                Assert.Equal("idle2", spine.AnimationName);
                Assert.True(spine.loop);
                // Setting idle1 by hand and ending it again leaves idle1, so the switch happens
                // only on the first end after the delay.
                spine.AnimationName = "idle1";
                spine.EndAnimation();
                Assert.Equal("idle1", spine.AnimationName);
            }
        }
    }
}
