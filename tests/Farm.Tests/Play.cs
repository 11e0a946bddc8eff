using System;
using System.IO;
using LuaFramework;
using StartUp;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Farm.Tests
{
    /// <summary>
    /// One play of the game from the StartUp scene, with the start's scenes and prefabs, its own data folders and the
    /// console captured; ended by Dispose as stopping play does.
    /// </summary>
    public sealed class Play : IDisposable
    {
        public readonly string Data = Directory.CreateTempSubdirectory("farm-data-").FullName;
        public readonly string Persistent = Directory.CreateTempSubdirectory("farm-persistent-").FullName;
        private readonly StringWriter console = new StringWriter();
        private readonly TextWriter stdout = Console.Out, stderr = Console.Error;

        /// <param name="mainLua">The game's lua/Main.lua for this play, if any.</param>
        public Play(string mainLua = null)
        {
            Engine.Reset();
            PlayerPrefs.DeleteAll();
            AppConst.isFirstLogin = false;
            AppConst.PackageState = 1;
            AppConst.UserId = null;
            Application.version = "1.0.0";
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "StreamingAssets")))
                File.Copy(file, Path.Combine(Data, Path.GetFileName(file)));
            if (mainLua != null)
            {
                Directory.CreateDirectory(Path.Combine(Data, "lua"));
                File.WriteAllText(Path.Combine(Data, "lua", "Main.lua"), mainLua);
            }
            Scenes.Register(Data, Persistent);
            Console.SetOut(console);
            Console.SetError(console);
            SceneManager.LoadScene("StartUp");
        }

        /// <summary>Runs lines of the start's input; frames N runs N frames.</summary>
        public Play Run(params string[] lines)
        {
            foreach (string line in lines) Program.Execute(line);
            return this;
        }

        public string Output => console.ToString();

        public GameStartUp Login => GameStartUp.Instance;

        /// <summary>The Android calls of one method, in order.</summary>
        public System.Collections.Generic.List<object[]> Device(string method) =>
            AndroidJavaObject.calls.FindAll(c => c.method == method).ConvertAll(c => c.args);

        public void Dispose()
        {
            Engine.Reset();
            Console.SetOut(stdout);
            Console.SetError(stderr);
            Directory.Delete(Data, true);
            Directory.Delete(Persistent, true);
        }
    }
}
