/*
 * Downloads a file over HTTP on a coroutine and writes it as farm_<version>.apk in Util.DataPath.
 * It then passes that path to the current Android activity's InstallApk method. A lazily created
 * instance, on an object kept across scene loads, runs the coroutine.
 */
using System.Collections;
using System.IO;
using LuaFramework;
using UnityEngine;

/// <summary>
/// Downloads a new APK, keeps it under its version and asks the Android activity to install it.
/// </summary>
public class DownloadApk : MonoBehaviour
{
    private static DownloadApk instance;

    public static DownloadApk Instance
    {
        get
        {
            // The instance is created on first use and survives scene loads, so loading a scene
            // does not stop a download in progress.
            if (instance == null)
            {
                GameObject go = new GameObject("DownloadApk");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DownloadApk>();
            }
            return instance;
        }
    }

    public void StartUpdaAPK(string url, string version)
    {
        StartCoroutine(Download(url, version));
    }

    private IEnumerator Download(string url, string version)
    {
        WWW www = new WWW(url);
        yield return www;
        // On an error nothing is written and InstallApk is not called.
        if (!string.IsNullOrEmpty(www.error))
        {
            Util.LogError("DownloadApk: " + url + " " + www.error);
            yield break;
        }
        // Example: version "1.2" gives DataPath + "farm_1.2.apk"; downloading the same version
        // again overwrites that file.
        string path = Util.DataPath + "farm_" + version + ".apk";
        Directory.CreateDirectory(Util.DataPath);
        File.WriteAllBytes(path, www.bytes);
        new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").Call("InstallApk", path);
    }
}
