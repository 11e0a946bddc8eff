using LuaFramework;

/// <summary>
/// Analytics points; no analytics server is named, so they are logged.
/// </summary>
public static class CheckPointUtil
{
    public static void PushActionEvent(string action, string func, string type, string logName)
    {
        Util.Log("CheckPoint " + logName + ": " + action + " " + func + " " + type);
    }

    public static void SendASAs(string token)
    {
        Util.Log("CheckPoint ASA: " + token);
    }
}
