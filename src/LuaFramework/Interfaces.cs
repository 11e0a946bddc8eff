using UnityEngine;

namespace LuaFramework
{
    /// <summary>Marks a manager that the facade keeps by name.</summary>
    public interface IManager { }

    public interface IMessage
    {
        string Name { get; }
        object Body { get; }
    }

    public interface ICommand
    {
        void Execute(IMessage message);
    }

    public interface IView
    {
        void OnMessage(IMessage message);
    }

    public class Message : IMessage
    {
        public Message(string name, object body)
        {
            Name = name;
            Body = body;
        }

        public string Name { get; private set; }
        public object Body { get; private set; }
    }

    /// <summary>
    /// Base of managers and views.
    /// </summary>
    public class Base : MonoBehaviour
    {
    }
}
