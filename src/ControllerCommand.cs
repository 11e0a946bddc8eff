/*
 * An ICommand whose Execute is empty and virtual, so subclasses can override it.
 */
using LuaFramework;
using LuaInterface;
using UnityEngine;

public class ControllerCommand : ICommand
{
    public virtual void Execute(IMessage message)
    {
    }
}
