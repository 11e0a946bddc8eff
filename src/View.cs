/*
 * A base view whose OnMessage is empty and virtual for subclasses.
 */
using LuaFramework;
using UnityEngine;

/// <summary>
/// 游戏视图基类.
/// </summary>
public class View : Base, IView
{
    public virtual void OnMessage(IMessage message)
    {
    }
}
