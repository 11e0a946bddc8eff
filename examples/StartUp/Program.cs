/*
 * Drives the game from standard input. Main points the asset folders at a given or default
 * streaming-assets folder and a fresh temporary data folder, registers the scenes and loads
 * StartUp. It then feeds each line to Execute until input ends or Execute returns false. Execute
 * splits a line on spaces and dispatches on its first word. Click works on one object found by
 * name, while Show prints the active scene, non-empty texts, slider values and image fill amounts
 * with two decimals in the invariant culture.
 */
using System;
using System.Globalization;
using System.IO;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace StartUp
{
    /// <summary>
    /// Plays Unity's part: opens the StartUp scene, runs 30 frames a second of game time and reads commands from
    /// standard input (see README.md).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // A first argument overrides the streaming assets folder and is made absolute against
            // the current directory; without one, the StreamingAssets folder beside the executable
            // is used.
            string streamingAssets = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            // Each run gets a new empty temporary folder, so persistent data from an earlier run
            // never carries over; the folder is deleted recursively once the loop ends.
            string persistentData = Directory.CreateTempSubdirectory("farm-startup-").FullName;
            Scenes.Register(streamingAssets, persistentData);
            SceneManager.LoadScene("StartUp");
            string line;
            // The loop ends at end of input, where ReadLine gives null and Execute is not called,
            // or when Execute returns false after a quit.
            while ((line = Console.ReadLine()) != null && Execute(line)) { }
            Directory.Delete(persistentData, true);
            return 0;
        }

        /// <summary>
        /// Runs one input line; false once the game has quit.
        /// </summary>
        public static bool Execute(string line)
        {
            // RemoveEmptyEntries lets words be separated by several spaces; a blank or all-space
            // line yields no words and is ignored.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            switch (words[0])
            {
                case "frames":
                    // Example: "frames 30" runs 30 frames, one second of game time; a count of
                    // zero or less runs none.
                    for (int i = int.Parse(words[1]); i > 0; i--)
                    {
                        Engine.Frame();
                        // A quit request raised during a frame skips the remaining frames and goes
                        // through the quit command, so the quit is sent and printed and false ends
                        // Main's loop.
                        if (Application.quitRequested) return Execute("quit");
                    }
                    break;
                // The key name must match a KeyCode member exactly, case included, or Enum.Parse
                // throws.
                case "key": Engine.PressKey(Enum.Parse<KeyCode>(words[1])); break;
                case "click": Click(words[1]); break;
                // The last two arguments go through Number, so "touch X 0 12.5 40" reads 12.5 with
                // a dot whatever the machine's culture.
                case "touch": Stage.inst.Touch(words[1], int.Parse(words[2]), Number(words[3]), Number(words[4])); break;
                case "wheel": Stage.inst.Wheel(Number(words[1])); break;
                // Pause drops focus before pausing; resume unpauses before restoring focus, the
                // reverse order.
                case "pause":
                    Engine.SendFocus(false);
                    Engine.SendPause(true);
                    break;
                case "resume":
                    Engine.SendPause(false);
                    Engine.SendFocus(true);
                    break;
                case "scene": SceneManager.LoadScene(words[1]); break;
                case "show": Show(); break;
                case "quit":
                    Engine.SendQuit();
                    Console.WriteLine("quit");
                    return false;
                // The whole line is echoed, not just the unknown word.
                default: Console.WriteLine("unknown command: " + line); break;
            }
            return true;
        }

        /// <summary>
        /// With the invariant culture "0.5" parses as one half even where the current culture
        /// writes a decimal comma.
        /// </summary>
        private static float Number(string word)
        {
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A button's onClick where it is active and enabled, or a toggle's flip.
        /// </summary>
        private static void Click(string name)
        {
            GameObject go = GameObject.Find(name);
            // A missing object leaves both button and toggle null, so the last branch reports it.
            Button button = go == null ? null : go.GetComponent<Button>();
            Toggle toggle = go == null ? null : go.GetComponent<Toggle>();
            // A disabled button falls through to the toggle check, so an object with both a
            // disabled button and a toggle flips the toggle.
            if (button != null && button.enabled) button.onClick.Invoke();
            else if (toggle != null) toggle.isOn = !toggle.isOn;
            else Console.WriteLine("nothing to click: " + name);
        }

        private static void Show()
        {
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
            // Texts with empty text are skipped, while every slider and image is printed, even at
            // zero.
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
                if (text.text.Length > 0) Console.WriteLine("  " + text.name + ": " + text.text);
            foreach (Slider slider in UnityEngine.Object.FindObjectsOfType<Slider>())
                Console.WriteLine("  " + slider.name + " = " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
            foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
                Console.WriteLine("  " + image.name + " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        }
    }
}
