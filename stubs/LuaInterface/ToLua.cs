// Stand-in for ToLua's LuaInterface over Debian's Lua 5.1 (liblua5.1.so.0): value conversion,
// argument checks and the C# object table behind Lua userdata.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using static LuaInterface.LuaDLL;

namespace LuaInterface
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public static class Debugger
    {
        /// <summary>
        /// Writes straight to the console, whereas ToLua's Debugger passes the message on to
        /// Unity's Debug.Log.
        /// </summary>
        public static void Log(string msg) => Console.WriteLine(msg);
    }

    public static unsafe class ToLua
    {
        // Objects referenced from Lua: a userdata holds an int handle into this table; __gc frees it.
        static readonly List<object> objs = new List<object>();
        static readonly Stack<int> freeHandles = new Stack<int>();

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = lua_gettop(L);
            if (n != count) throw new LuaException($"no overload for method takes '{n}' arguments (expected {count})");
        }

        public static object CheckObject<T>(IntPtr L, int stackPos) => CheckObject(L, stackPos, typeof(T));

        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            // A nil argument ends in the thrown argument error here, whereas ToLua's CheckObject
            // returns null for nil, so a call that passes nil for an object parameter succeeds
            // under ToLua but not in this stub.
            object o = lua_type(L, stackPos) == LUA_TUSERDATA ? GetObject(L, stackPos) : null;
            if (o != null && type.IsInstanceOfType(o)) return o;
            throw ArgError(L, stackPos, type.Name, o?.GetType().Name);
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            switch (lua_type(L, stackPos))
            {
                case LUA_TNONE: case LUA_TNIL: return null;
                case LUA_TSTRING: case LUA_TNUMBER: return lua_tostring(L, stackPos);
                default: throw ArgError(L, stackPos, "string");
            }
        }

        public static Delegate CheckDelegate<T>(IntPtr L, int stackPos)
        {
            switch (lua_type(L, stackPos))
            {
                case LUA_TNONE: case LUA_TNIL: return null;
                case LUA_TFUNCTION: return MakeDelegate(typeof(T), LuaFunction.FromStack(L, stackPos));
                default: throw ArgError(L, stackPos, typeof(T).Name);
            }
        }

        public static void PushSealed<T>(IntPtr L, T o) => Push(L, o);

        public static void Push(IntPtr L, object o)
        {
            switch (o)
            {
                case null: lua_pushnil(L); break;
                case bool b: lua_pushboolean(L, b); break;
                case string s: lua_pushstring(L, s); break;
                case LuaFunction f: f.PushTo(L); break;
                case Delegate d:
                    PushHelper(L, "mkdel");
                    PushUserdata(L, d);
                    if (lua_pcall(L, 1, 1, 0) != 0) { lua_pop(L, 1); lua_pushnil(L); }
                    break;
                case IConvertible c when c.GetTypeCode() >= TypeCode.SByte && c.GetTypeCode() <= TypeCode.Decimal:
                    lua_pushnumber(L, Convert.ToDouble(o)); break;
                default: PushUserdata(L, o); break;
            }
        }

        public static object ToObject(IntPtr L, int stackPos)
        {
            switch (lua_type(L, stackPos))
            {
                case LUA_TBOOLEAN: return lua_toboolean(L, stackPos) != 0;
                case LUA_TNUMBER: return lua_tonumber(L, stackPos);
                case LUA_TSTRING: return lua_tostring(L, stackPos);
                case LUA_TFUNCTION: return LuaFunction.FromStack(L, stackPos);
                case LUA_TUSERDATA: return GetObject(L, stackPos);
                default: return null;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            try
            {
                lua_pushstring(L, ToObject(L, 1)?.ToString() ?? "nil");
                return 1;
            }
            catch (Exception e) { return toluaL_exception(L, e); }
        }

        internal static string Key(Type t) => t.FullName ?? t.Name;

        static void PushUserdata(IntPtr L, object o)
        {
            int h;
            lock (objs)
            {
                if (freeHandles.Count > 0) { h = freeHandles.Pop(); objs[h] = o; }
                else { h = objs.Count; objs.Add(o); }
            }
            *(int*)lua_newuserdata(L, (UIntPtr)sizeof(int)) = h;
            PushHelper(L, "mt");
            bool found = false;
            if (lua_type(L, -1) == LUA_TTABLE)
                for (Type t = o.GetType(); t != null && !found; t = t.BaseType)
                {
                    lua_pushstring(L, Key(t));
                    lua_rawget(L, -2);
                    found = lua_type(L, -1) == LUA_TTABLE;
                    if (!found) lua_pop(L, 1);
                }
            if (found) lua_remove(L, -2); else { lua_pop(L, 1); PushHelper(L, "plain"); }   // stack: ud, mt
            if (lua_type(L, -1) == LUA_TTABLE) lua_setmetatable(L, -2); else lua_pop(L, 1);
        }

        /// <summary>The handle slot of one of our userdata at idx (null if it is not ours).</summary>
        static int* Slot(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LUA_TUSERDATA || lua_getmetatable(L, idx) == 0) return null;
            lua_pushstring(L, "__csobj");
            lua_rawget(L, -2);
            bool ours = lua_toboolean(L, -1) != 0;
            lua_pop(L, 2);
            return ours ? (int*)lua_touserdata(L, idx) : null;
        }

        internal static object GetObject(IntPtr L, int idx)
        {
            int* p = Slot(L, idx);
            if (p == null || *p < 0) return null;
            lock (objs) return objs[*p];
        }

        internal static int Gc(IntPtr L)
        {
            try
            {
                int* p = Slot(L, 1);
                if (p != null && *p >= 0)
                    lock (objs) { objs[*p] = null; freeHandles.Push(*p); *p = -1; }
            }
            catch (Exception) { }
            return 0;
        }

        /// <summary>Lua calls (delegate-userdata, args...) through the wrapper made by mkdel.</summary>
        internal static int CallDelegate(IntPtr L)
        {
            try
            {
                Delegate d = (Delegate)GetObject(L, 1);
                MethodInfo inv = d.GetType().GetMethod("Invoke");
                ParameterInfo[] ps = inv.GetParameters();
                object[] a = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++) a[i] = ConvertTo(ToObject(L, i + 2), ps[i].ParameterType);
                object r;
                try { r = d.DynamicInvoke(a); }
                catch (TargetInvocationException te) when (te.InnerException != null) { throw te.InnerException; }
                if (inv.ReturnType == typeof(void)) return 0;
                Push(L, r);
                return 1;
            }
            catch (Exception e) { return toluaL_exception(L, e); }
        }

        internal static object ConvertTo(object v, Type t)
        {
            if (t.IsByRef) t = t.GetElementType();
            if (v == null) return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v)) return v;
            t = Nullable.GetUnderlyingType(t) ?? t;
            return Convert.ChangeType(v, t);
        }

        /// <summary>A System.Action (the only callback type the bindings take) whose invocation calls f.</summary>
        internal static Delegate MakeDelegate(Type t, LuaFunction f)
        {
            // ToLua builds delegates of each type registered with its DelegateFactory, while this
            // stub builds only System.Action and raises LuaException for any other type, so a
            // binding that takes another delegate type fails here even where ToLua would have that
            // type registered.
            if (t != typeof(Action)) throw new LuaException("no Lua binding for delegates of type " + t.Name);
            return f == null ? null : new Action(() => f.Call());
        }
    }
}
