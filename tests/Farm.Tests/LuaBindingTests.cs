/*
 * Tests how Lua reaches the login screen through its binding. The script T reads and writes
 * fields, calls instance and static methods, and passes callbacks. It also makes bad calls inside
 * pcall, so each error comes back as a string and every later call still runs. Other tests send
 * values from C# to Lua and back, and check that a LuaFunction stops working once it is disposed.
 */
using System;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Farm.Tests
{
    /// <summary>The game's Lua drives the login screen through LuaFramework_GameStartUpWrap.</summary>
    public class LuaBindingTests
    {
        /// <summary>
        /// Vars assigns 9.99 to ticker, which holds 9 afterwards, so the fraction is cut off rather
        /// than rounded up to 10. Hint = TipLogin makes the two refer to the same object.
        /// </summary>
        private const string Script = @"
local S = LuaFramework.GameStartUp
T = { ok = 0, cancel = 0 }
function T.Vars()
  local s = S.Instance
  s.IsLoading = true; s.warnMsg = '连接中'; s.is_warnMsg = false; s.ticker = 9.99; s.TargetValue = 0.25
  s.Hint = s.TipLogin
  return s.IsLoading, s.warnMsg, s.is_warnMsg, s.ticker, s.TargetValue, s.SetVersion ~= nil
end
function T.Methods()
  local s = S.Instance
  s:ShowTipPanel('标题', '内容', true, function() T.ok = T.ok + 1 end, function() T.cancel = T.cancel + 1 end)
  s:ShowLoadingPanel(0.5)
  s:ShowLoadingPanel(0.6, '下载中')
  S.RefreshVersion()
  S.RefreshBanHao('x')
  return s:CheckMemory(), S.Instance == s
end
function T.Counts() return T.ok, T.cancel end
function T.Errors()
  local s = S.Instance
  local r = {}
  for _, f in ipairs({
    function() s:StartLoading() end,
    function() s:ExigenStop('one', 'u', 'v') end,
    function() s.StartLoading(nil, 'x') end,
    function() s:ShowLoadingPanel() end,
    function() s.SetVersion = 1 end,
    function() s.IsLoading = 1 end,
    function() S.RefreshVersion(s) end,
    function() local nothing; return nothing.IsLoading end,
    function() s:CenterGroupActive(true); return 'ok' end,
  }) do
    local ok, msg = pcall(f)
    r[#r + 1] = ok and 'ok' or msg
  end
  return unpack(r)
end
function T.Echo(...) return ... end
function T.CallBack(f, a, b) return f(a, b) end
function T.Maker() local n = 0; return function(k) n = n + k; return n end end
";

        [Fact]
        public void LuaReadsAndWritesTheScreenAndCallsItsMethods()
        {
            using (Play play = new Play(Script))
            {
                play.Run("frames 1");
                AndroidJavaObject.answers["GetFreeDiskSpace"] = 2048L;
                object[] vars = Util.CallMethod("T", "Vars");
                // Lua numbers come back as doubles, so ticker reads 9.0 and TargetValue 0.25.
                Assert.Equal(new object[] { true, "连接中", false, 9.0, 0.25, true }, vars);
                Assert.True(play.Login.IsLoading);
                Assert.Equal(9, play.Login.ticker);
                Assert.Same(play.Login.TipLogin, play.Login.Hint);

                // CheckMemory returns the 2048 set in the Android answers, as a double; S.Instance
                // == s shows that the instance keeps the same identity across calls.
                Assert.Equal(new object[] { 2048.0, true }, Util.CallMethod("T", "Methods"));
                Assert.Equal("内容", play.Login.TipTip.text);
                Assert.Equal("下载中", play.Login.Hint.text);
                Assert.Equal("com.farm.game", play.Login.SetVersion.transform.parent.Find("Text2").GetComponent<UnityEngine.UI.Text>().text);
                Assert.StartsWith("运营单位", play.Login.BanHao.text);
                // OK runs only the first callback, so the counts read 1 and 0, and the panel
                // closes.
                play.Run("click TipOk");
                Assert.Equal(new object[] { 1.0, 0.0 }, Util.CallMethod("T", "Counts"));
                Assert.False(play.Login.TipPanel.gameObject.activeSelf);
            }
        }

        [Fact]
        public void BadCallsAreLuaErrorsThatPcallCatches()
        {
            using (Play play = new Play(Script))
            {
                play.Run("frames 1");
                // The nine results follow the order of the calls in Errors: missing or extra
                // arguments, a string where a number is expected, a nil self, no matching
                // overload, a write to a read-only property, a number assigned to a boolean,
                // indexing nil, and one good call.
                object[] errors = Util.CallMethod("T", "Errors");
                Assert.Contains("takes '1' arguments", (string)errors[0]);
                Assert.Contains("number expected", (string)errors[1]);
                Assert.Contains("GameStartUp expected", (string)errors[2]);
                Assert.Contains("invalid arguments to method: LuaFramework.GameStartUp.ShowLoadingPanel", (string)errors[3]);
                Assert.Contains("SetVersion is read-only", (string)errors[4]);
                Assert.Contains("boolean expected", (string)errors[5]);
                Assert.Contains("takes '1' arguments", (string)errors[6]);
                Assert.Contains("attempt to index", (string)errors[7]);
                // Only the last call succeeds, leaving CenterGroup active.
                Assert.Equal("ok", errors[8]);
                Assert.True(play.Login.CenterGroup.activeSelf);
            }
        }

        [Fact]
        public void ValuesCrossBothWaysAndLuaFunctionsAreFreed()
        {
            using (Play play = new Play(Script))
            {
                play.Run("frames 1");
                GameObject canvas = GameObject.Find("Canvas");
                // The C# float 1.5 returns as the double 1.5; null and the Canvas GameObject come
                // back as they were sent.
                Assert.Equal(new object[] { "文字", 1.5, true, null, canvas }, Util.CallMethod("T", "Echo", "文字", 1.5f, true, null, canvas));
                Func<double, double, string> join = (a, b) => a + "+" + b;
                // Lua passes the ints 2 and 3 to the delegate as doubles, and they format as "2"
                // and "3", which gives "2+3".
                Assert.Equal(new object[] { "2+3" }, Util.CallMethod("T", "CallBack", join, 2, 3));

                // The returned closure keeps n between calls: adding 2 gives 2, then adding 3
                // gives 5.
                LuaFunction counter = (LuaFunction)Util.CallMethod("T", "Maker")[0];
                Assert.Equal(new object[] { 2.0 }, counter.Call(2));
                Assert.Equal(new object[] { 5.0 }, counter.Call(3));
                // After Dispose the function can no longer be called, and calling it throws
                // LuaException.
                counter.Dispose();
                Assert.Throws<LuaException>(() => counter.Call(1));
            }
        }
    }
}
