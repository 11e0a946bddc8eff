// Stand-in for ToLua's LuaInterface over Debian's Lua 5.1 (liblua5.1.so.0): the raw API.
// Functions named luaL_check* here are C# re-implementations that throw LuaException instead of
// raising a Lua error, because a Lua error (longjmp) must never unwind through managed frames.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    public static unsafe class LuaDLL
    {
        const string Lib = "liblua5.1.so.0";
        const CallingConvention CC = CallingConvention.Cdecl;
        public const int LUA_REGISTRYINDEX = -10000, LUA_MULTRET = -1;
        public const int LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
            LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8;
        static readonly string[] typeNames = { "no value", "nil", "boolean", "userdata", "number", "string", "table", "function", "userdata", "thread" };

        [DllImport(Lib, CallingConvention = CC)] public static extern IntPtr luaL_newstate();
        [DllImport(Lib, CallingConvention = CC)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(Lib, CallingConvention = CC)] public static extern void lua_close(IntPtr L);
        [DllImport(Lib, CallingConvention = CC)] public static extern int lua_gettop(IntPtr L);
        [DllImport(Lib, CallingConvention = CC)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern void lua_insert(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern void lua_remove(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern int lua_checkstack(IntPtr L, int extra);
        [DllImport(Lib, CallingConvention = CC)] public static extern int lua_type(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern int lua_isnumber(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern double lua_tonumber(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern int lua_toboolean(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(Lib, CallingConvention = CC)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern IntPtr lua_tothread(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(Lib, CallingConvention = CC)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(Lib, CallingConvention = CC, EntryPoint = "lua_pushinteger")] static extern void pushinteger(IntPtr L, nint n);
        [DllImport(Lib, CallingConvention = CC, EntryPoint = "lua_pushboolean")] static extern void pushboolean(IntPtr L, int b);
        [DllImport(Lib, CallingConvention = CC)] public static extern void lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(Lib, CallingConvention = CC)] public static extern void lua_pushcclosure(IntPtr L, LuaCSFunction fn, int n);
        [DllImport(Lib, CallingConvention = CC)] public static extern int lua_pushthread(IntPtr L);
        [DllImport(Lib, CallingConvention = CC)] public static extern void lua_rawget(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern void lua_rawgeti(IntPtr L, int idx, int n);
        [DllImport(Lib, CallingConvention = CC)] public static extern int lua_getmetatable(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(Lib, CallingConvention = CC)] public static extern IntPtr lua_newuserdata(IntPtr L, UIntPtr size);
        [DllImport(Lib, CallingConvention = CC)] public static extern int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc);
        [DllImport(Lib, CallingConvention = CC)] public static extern int luaL_loadbuffer(IntPtr L, byte[] buff, UIntPtr sz, string name);
        [DllImport(Lib, CallingConvention = CC)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(Lib, CallingConvention = CC)] public static extern void luaL_unref(IntPtr L, int t, int r);

        public static void lua_pop(IntPtr L, int n) => lua_settop(L, -n - 1);
        public static void lua_pushinteger(IntPtr L, long n) => pushinteger(L, (nint)n);
        public static void lua_pushboolean(IntPtr L, bool value) => pushboolean(L, value ? 1 : 0);

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) { lua_pushnil(L); return; }
            byte[] b = Encoding.UTF8.GetBytes(s);
            lua_pushlstring(L, b, (UIntPtr)b.Length);
        }

        /// <summary>The string (or number, converted in place as Lua does) at idx, decoded as UTF-8; else null.</summary>
        public static string lua_tostring(IntPtr L, int idx)
        {
            IntPtr p = lua_tolstring(L, idx, out UIntPtr len);
            return p == IntPtr.Zero ? null : Encoding.UTF8.GetString((byte*)p, (int)len);
        }

        public static string luaL_typename(IntPtr L, int idx) => typeNames[lua_type(L, idx) + 1];

        public static bool luaL_checkboolean(IntPtr L, int stackPos)
        {
            if (lua_type(L, stackPos) != LUA_TBOOLEAN) throw ArgError(L, stackPos, "boolean");
            return lua_toboolean(L, stackPos) != 0;
        }

        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            if (lua_isnumber(L, stackPos) == 0) throw ArgError(L, stackPos, "number");
            return lua_tonumber(L, stackPos);
        }

        internal static LuaException ArgError(IntPtr L, int pos, string expected, string got = null) =>
            new LuaException($"bad argument #{pos} ({expected} expected, got {got ?? luaL_typename(L, pos)})");

        /// <summary>Pushes the error marker and message; the Lua-side wrapper of the calling function raises it.</summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            // Unlike ToLua's luaL_throw, nothing is raised here. The C# function must return this
            // 2 as its result count, so the Lua wrapper built in LuaState's boot chunk sees the
            // marker and calls error().
            PushHelper(L, "M");
            lua_pushstring(L, message ?? "error");
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e) => luaL_throw(L, e?.Message);

        public static int toluaL_exception(IntPtr L, Exception e, object o, string msg) => luaL_throw(L, o == null ? msg : e?.Message);

        /// <summary>Pushes field <paramref name="field"/> of the state's helper table (raw access only; nil if absent).</summary>
        internal static void PushHelper(IntPtr L, string field)
        {
            lua_pushstring(L, "luainterface");
            lua_rawget(L, LUA_REGISTRYINDEX);
            if (lua_type(L, -1) != LUA_TTABLE) { lua_pop(L, 1); lua_pushnil(L); return; }
            lua_pushstring(L, field);
            lua_rawget(L, -2);
            lua_remove(L, -2);
        }
    }
}
