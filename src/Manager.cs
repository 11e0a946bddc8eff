using LuaFramework;
using UnityEngine;

/// <summary>
/// 游戏管理器.
/// </summary>
public class Manager : Base, IManager
{
    /// <summary>
    /// Left empty, so this base gives derived managers no startup work.
    /// </summary>
    private void Awake()
    {
    }
}
