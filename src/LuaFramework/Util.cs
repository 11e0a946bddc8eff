using System;
using System.IO;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Helpers shared by the C# side: calls into Lua, logging, the channel, the data folder and the device.
    /// </summary>
    public static class Util
    {
        private static bool logEnabled = true;
        private static int channelId;

        /// <summary>
        /// The writable data folder, ending in "/".
        /// </summary>
        public static string DataPath
        {
            get { return Application.persistentDataPath + "/farm/"; }
        }

        /// <summary>
        /// Calls the Lua function module.func and returns its results; null where Lua has not started or there is
        /// no such function.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaManager luaMgr = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
            if (luaMgr == null) return null;
            return luaMgr.CallFunction(module + "." + func, args);
        }

        /// <summary>
        /// Shows the tip through Lua's panel where it exists, else in the login screen's own tip panel.
        /// </summary>
        public static void CallTipPanel(string module, string func, string title, string tip, bool showLink, Action okFunc, Action cancelFunc)
        {
            if (CallMethod(module, func, title, tip, showLink, okFunc, cancelFunc) == null)
            {
                GameStartUp.Instance.ShowTipPanel(title, tip, showLink, okFunc, cancelFunc);
            }
        }

        public static void Log(string str)
        {
            if (logEnabled) Debug.Log(str);
        }

        public static void LogError(string str)
        {
            Debug.LogError(str);
        }

        /// <summary>
        /// 0 turns Log off, 1 on; errors always show.
        /// </summary>
        public static void SetLogState(int state)
        {
            logEnabled = state == 1;
        }

        public static void SetChannelID(int id)
        {
            channelId = id;
        }

        public static int GetChannel()
        {
            return channelId;
        }

        public static int GetPackageState()
        {
            return AppConst.PackageState;
        }

        /// <summary>
        /// The package name in the streaming assets' pkg.txt, or empty.
        /// </summary>
        public static string GetPkgFormFile()
        {
            string path = Path.Combine(Application.streamingAssetsPath, "pkg.txt");
            return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
        }

        /// <summary>
        /// Deletes the bundles cached under DataPath, so they are read from the streaming assets again.
        /// </summary>
        public static void ClearupAllBundles()
        {
            if (!Directory.Exists(DataPath)) return;
            foreach (string file in Directory.GetFiles(DataPath, "*.unity3d", SearchOption.AllDirectories))
            {
                File.Delete(file);
            }
        }

        public static void RecordKeyPoint(KeyPointType type, KeyPointState state)
        {
            Log("RecordKeyPoint " + type + " " + state);
        }

        public static void PushNotificationEvent(string param)
        {
            CallMethod("NotificationManager", "PushNotificationEvent", param);
        }

        public static void ScheduleLocalNotification(string key, string title, string body, string time)
        {
            CurrentActivity().Call("ScheduleLocalNotification", key, title, body, time);
        }

        public static void CancelLocalNotification()
        {
            CurrentActivity().Call("CancelLocalNotification");
        }

        private static AndroidJavaObject CurrentActivity()
        {
            return new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
}
