/*
 * When the data folder is missing or holds no files at all, copies every file under the streaming
 * assets into Util.DataPath, keeping relative paths. It then starts Lua through the LuaManager.
 */
using System.IO;
using LuaFramework;
using UnityEngine;

/// <summary>
/// Extracts the packaged resources to the data folder on a first start, then starts Lua.
/// </summary>
public class GameXyFarmManager : Manager
{
    public static GameXyFarmManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void CheckExtractResource()
    {
        string dataPath = Util.DataPath;
        if (!Directory.Exists(dataPath) || Directory.GetFiles(dataPath, "*", SearchOption.AllDirectories).Length == 0)
        {
            string source = Application.streamingAssetsPath;
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // Backslashes become slashes, so a relative path lua\Main.lua lands at DataPath +
                // "lua/Main.lua".
                string target = dataPath + Path.GetRelativePath(source, file).Replace('\\', '/');
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }
        // Lua starts whether or not anything was copied; without a registered LuaManager,
        // GetManager gives null and this line throws.
        AppFacade.Instance.GetManager<LuaManager>("LuaManager").InitStart();
    }
}
