using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Runs the command registered for a message and hands the message to the views registered for it; keeps the
    /// managers, which live on the object "GameXyFarmManager", by name.
    /// </summary>
    public class AppFacade
    {
        public const string StartUpMessage = "StartUp";

        private static AppFacade instance;
        private readonly Dictionary<string, Type> commands = new Dictionary<string, Type>();
        private readonly Dictionary<string, List<IView>> views = new Dictionary<string, List<IView>>();
        private readonly Dictionary<string, Component> managers = new Dictionary<string, Component>();

        public static AppFacade Instance
        {
            get { return instance ?? (instance = new AppFacade()); }
        }

        private AppFacade()
        {
            RegisterCommand(StartUpMessage, typeof(StartUpCommand));
        }

        public void StartUp()
        {
            SendMessageCommand(StartUpMessage);
        }

        public void RegisterCommand(string name, Type commandType)
        {
            commands[name] = commandType;
        }

        public void RegisterViewCommand(IView view, string[] names)
        {
            foreach (string name in names)
            {
                if (!views.ContainsKey(name)) views[name] = new List<IView>();
                views[name].Add(view);
            }
        }

        public void SendMessageCommand(string name, object body = null)
        {
            IMessage message = new Message(name, body);
            Type commandType;
            if (commands.TryGetValue(name, out commandType))
            {
                ((ICommand)Activator.CreateInstance(commandType)).Execute(message);
            }
            List<IView> listeners;
            if (views.TryGetValue(name, out listeners))
            {
                // A destroyed view no longer hears its messages.
                listeners.RemoveAll(view => view as UnityEngine.Object == null);
                foreach (IView view in listeners.ToArray()) view.OnMessage(message);
            }
        }

        /// <summary>
        /// Adds T once to the object "GameXyFarmManager"; a manager destroyed with its object is added again.
        /// </summary>
        public T AddManager<T>(string name) where T : Component
        {
            T manager = GetManager<T>(name);
            if (manager != null) return manager;
            manager = GameObject.Find("GameXyFarmManager").AddComponent<T>();
            managers[name] = manager;
            return manager;
        }

        public T GetManager<T>(string name) where T : class
        {
            Component manager;
            return managers.TryGetValue(name, out manager) && manager != null ? manager as T : null;
        }
    }
}
