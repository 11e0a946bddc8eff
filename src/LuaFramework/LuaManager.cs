using System.IO;
using LuaInterface;

namespace LuaFramework
{
    /// <summary>
    /// Owns the Lua state: registers the C# bindings, runs lua/Main.lua and calls Lua functions for Util.CallMethod.
    /// </summary>
    public class LuaManager : Manager
    {
        private LuaState lua;

        void Awake()
        {
            lua = new LuaState();
            LuaFramework_GameStartUpWrap.Register(lua);
        }

        /// <summary>
        /// Puts DataPath's lua folder on package.path and runs its Main.lua where there is one.
        /// </summary>
        public void InitStart()
        {
            string luaPath = Util.DataPath + "lua";
            lua.AddSearchPath(luaPath);
            string main = luaPath + "/Main.lua";
            if (!File.Exists(main))
            {
                Util.LogError("LuaManager: no " + main);
                return;
            }
            try
            {
                lua.DoFile(main);
            }
            catch (LuaException e)
            {
                Util.LogError(e.Message);
            }
        }

        /// <summary>
        /// The function's results; null where there is no such function or it raised an error, which is logged.
        /// </summary>
        public object[] CallFunction(string funcName, params object[] args)
        {
            if (lua == null) return null;
            LuaFunction func = lua.GetFunction(funcName);
            if (func == null) return null;
            try
            {
                return func.Call(args);
            }
            catch (LuaException e)
            {
                Util.LogError(e.Message);
                return null;
            }
            finally
            {
                func.Dispose();
            }
        }

        void OnDestroy()
        {
            if (lua != null) lua.Dispose();
            lua = null;
        }
    }
}
