/*
 * Checks the game's start-up by driving a Play session with scripted commands such as "frames 2"
 * and "scene Loading". It then inspects the resulting objects, the managers registered with
 * AppFacade, the files under Util.DataPath and the Lua state reached through Util.CallMethod. Each
 * test wraps its Play in using, and the last test checks that a new Play no longer sees the Game
 * table of the one before. Shared static values the tests read, such as Counting.runs and
 * Application.version, are set inside the test before they are checked.
 */
using System.IO;
using LuaFramework;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Farm.Tests
{
    /// <summary>Global, the facade's start-up, resource extraction and the Lua start.</summary>
    public class BootTests
    {
        [Fact]
        public void GlobalBuildsTheManagerObjectAndTheLaunchCanvasOnce()
        {
            using (Play play = new Play())
            {
                play.Run("frames 2");
                GameObject managers = GameObject.Find("GameXyFarmManager");
                Assert.NotNull(managers.transform.Find("BackGroundAudio").GetComponent<AudioSource>());
                Assert.NotNull(managers.transform.Find("EffectSoundAudio").GetComponent<AudioSource>());
                Assert.NotNull(managers.GetComponent<Main>());
                Assert.NotNull(managers.GetComponent<LoadingGlobal>());
                Assert.NotNull(managers.GetComponent<Example>());
                Assert.NotNull(GameObject.Find("Canvas").GetComponent<GameStartUp>());
                Assert.Same(managers.GetComponent<ResourceManager>(), AppFacade.Instance.GetManager<ResourceManager>("ResourceManager"));

                // A second Global added while one exists is expected to destroy its own object at
                // once. The test can see this because the Object == operator treats a destroyed
                // object as null.
                GameObject second = new GameObject("Global2");
                second.AddComponent<Global>();
                Assert.True(second == null);

                // After a scene change the kept Global must survive without a second copy of its
                // managers appearing, so exactly one Main is expected.
                play.Run("scene Loading", "frames 1");
                Assert.NotNull(GameObject.Find("Global"));
                Assert.Single(Object.FindObjectsOfType<Main>());
            }
        }

        /// <summary>
        /// The rows expect the cache to be cleared when the first or second part of the version
        /// rises. Nothing is cleared when only the third part changes or when no version was
        /// stored.
        /// </summary>
        [Theory]
        [InlineData("1.4", "2.0", true)]
        [InlineData("1.4", "1.5", true)]
        [InlineData("1.4.0", "1.4.9", false)]
        [InlineData(null, "1.5", false)]
        public void AVersionRiseClearsTheCachedBundles(string stored, string app, bool cleared)
        {
            using (Play play = new Play())
            {
                if (stored != null) PlayerPrefs.SetString("renvonor_Farm_Vec", stored);
                Application.version = app;
                string cached = Util.DataPath + "old.unity3d";
                Directory.CreateDirectory(Util.DataPath);
                // Only the .unity3d file is expected to go when the cache is cleared; the other
                // file must survive in every case.
                File.WriteAllText(cached, "");
                File.WriteAllText(Util.DataPath + "keep.txt", "");
                play.Run("frames 1");
                Assert.Equal(!cleared, File.Exists(cached));
                Assert.True(File.Exists(Util.DataPath + "keep.txt"));
                // One more frame is needed before the launch Canvas is expected to exist.
                play.Run("frames 1");
                Assert.NotNull(GameObject.Find("Canvas"));
            }
        }

        /// <summary>
        /// A view that only records the last message it received, so the test can read its name and
        /// body.
        /// </summary>
        private class Listener : View
        {
            public IMessage heard;
            public override void OnMessage(IMessage message) { heard = message; }
        }

        /// <summary>
        /// The counter is static and shared by every run, so the test resets it before sending.
        /// </summary>
        private class Counting : ControllerCommand
        {
            public static int runs;
            public override void Execute(IMessage message) { runs++; }
        }

        [Fact]
        public void StartUpAddsTheManagersAndMessagesReachCommandsAndViews()
        {
            using (Play play = new Play())
            {
                play.Run("frames 1");
                GameObject managers = GameObject.Find("GameXyFarmManager");
                Assert.Same(managers.GetComponent<LuaManager>(), AppFacade.Instance.GetManager<LuaManager>("LuaManager"));
                Assert.Same(managers.GetComponent<NetworkManager>(), LuaHelper.GetNetManager());
                Assert.Same(managers.GetComponent<SDKManager>(), AppFacade.Instance.GetManager<SDKManager>("SDKManager"));
                Assert.Same(GameXyFarmManager.Instance, AppFacade.Instance.GetManager<GameXyFarmManager>("GameXyFarmManager"));
                // Adding a manager under a name that is already registered is expected to return
                // the existing component, not a second one.
                Assert.Same(managers.GetComponent<LuaManager>(), AppFacade.Instance.AddManager<LuaManager>("LuaManager"));
                Assert.Null(AppFacade.Instance.GetManager<LuaManager>("NoSuchManager"));

                Listener listener = managers.AddComponent<Listener>();
                AppFacade.Instance.RegisterViewCommand(listener, new[] { "Ping" });
                AppFacade.Instance.RegisterCommand("Ping", typeof(Counting));
                Counting.runs = 0;
                AppFacade.Instance.SendMessageCommand("Ping", 7);
                Assert.Equal(1, Counting.runs);
                Assert.Equal("Ping", listener.heard.Name);
                Assert.Equal(7, listener.heard.Body);
                // After the view is destroyed, sending again must still run the command, so the
                // count is expected to reach 2.
                Object.Destroy(listener);
                AppFacade.Instance.SendMessageCommand("Ping");
                Assert.Equal(2, Counting.runs);
            }
        }

        [Fact]
        public void FirstLoginExtractsTheResourcesOnceAndRunsMainLua()
        {
            // The Lua source given to Play defines Game.Add, which returns the sum and a second
            // value, 'sum'.
            using (Play play = new Play("Game = { Add = function(a, b) return a + b, 'sum' end }"))
            {
                play.Run("frames 1");
                // The activity calls are expected in this order: permissions first, then the SDK
                // start.
                Assert.Equal(new[] { "ReRequestPermissions", "InitSDK" }, AndroidJavaObject.calls.FindAll(c => c.className == "currentActivity").ConvertAll(c => c.method).ToArray());
                Assert.True(File.Exists(Util.DataPath + "pkg.txt"));
                Assert.True(File.Exists(Util.DataPath + "lua/Main.lua"));
                // Lua numbers come back as double, so 2 + 3 is compared with 5.0 rather than 5.
                Assert.Equal(new object[] { 5.0, "sum" }, Util.CallMethod("Game", "Add", 2, 3));
                // A missing function or a missing module is expected to give null rather than
                // throw.
                Assert.Null(Util.CallMethod("Game", "Missing"));
                Assert.Null(Util.CallMethod("NoModule", "Add"));

                // Main.lua is overwritten and the check is run again, yet Game.Add must still
                // work, so extraction and the Lua start are expected to happen once.
                File.WriteAllText(Path.Combine(play.Data, "lua", "Main.lua"), "Game = {}");
                GameXyFarmManager.Instance.CheckExtractResource();
                Assert.Equal(new object[] { 5.0, "sum" }, Util.CallMethod("Game", "Add", 2, 3));
            }
            // A Play created without Lua source must not see the Game table of the previous
            // session.
            using (Play play = new Play())
            {
                Assert.Null(Util.CallMethod("Game", "Add", 2, 3));
            }
        }
    }
}
