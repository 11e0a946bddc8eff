// Stand-in for ToLua's LuaInterface over Debian's Lua 5.1 (liblua5.1.so.0): the state, class
// registration and Lua function references. Every C# -> Lua entry runs under lua_pcall; every C#
// function Lua can call is wrapped by a Lua closure that turns the error marker into error().
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using static LuaInterface.LuaDLL;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        const string Boot = @"
local gc, calldel, tostr = ...
local rawget, rawset, rawequal, error, tostring, type, setmetatable, pairs = rawget, rawset, rawequal, error, tostring, type, setmetatable, pairs
local M = {}
local cls = {}
local H = {M = M, mt = {}, cls = cls}
-- error levels count the tail calls: 3 for a direct call, 5 through __index/__newindex (vars)
local function chk(l, a, ...)
  if rawequal(a, M) then error(tostring((...)), l) end
  return a, ...
end
local function wrap(f, l) l = l or 3; return function(...) return chk(l, f(...)) end end
H.tostr = wrap(tostr)
H.plain = {__csobj = true, __gc = gc, __tostring = H.tostr}
function H.mkdel(ud) return function(...) return chk(3, calldel(ud, ...)) end end
local function index(c, o, k)
  repeat
    local v = rawget(c.t, k)
    if v ~= nil then return v end
    v = c.get[k]
    if v then return v(o) end
    c = cls[c.base]
  until not c
end
local function newindex(c, o, k, v)
  local c0 = c
  repeat
    local s = c.set[k]
    if s then return s(o, v) end
    if s == false then error(tostring(k) .. ' is read-only', 3) end
    c = cls[c.base]
  until not c
  if rawequal(o, c0.t) then rawset(o, k, v) else error('field or property ' .. tostring(k) .. ' does not exist', 3) end
end
function H.begin(key, path, base)
  if cls[key] then return end
  local t = _G
  for p in path:gmatch('[^%.]+') do
    local n = rawget(t, p)
    if type(n) ~= 'table' then n = {}; rawset(t, p, n) end
    t = n
  end
  local c = {t = t, get = {}, set = {}, base = base}
  local function ix(o, k) return index(c, o, k) end
  local function nix(o, k, v) return newindex(c, o, k, v) end
  c.mt = {__csobj = true, __gc = gc, __tostring = H.tostr, __index = ix, __newindex = nix}
  setmetatable(t, {__index = ix, __newindex = nix})
  cls[key] = c; H.mt[key] = c.mt
end
function H.func(key, k, f)
  local c = cls[key]; f = wrap(f)
  rawset(c.t, k, f)
  if type(k) == 'string' and k:sub(1, 2) == '__' then c.mt[k] = f end
end
function H.var(key, k, g, s)
  local c = cls[key]
  c.get[k] = g and wrap(g, 5) or nil
  c.set[k] = s and wrap(s, 5) or false
end
function H.finish(key)
  local c = cls[key]; local b = cls[c.base]
  while b do
    for k, v in pairs(b.mt) do if c.mt[k] == nil then c.mt[k] = v end end
    b = cls[b.base]
  end
end
function H.getfunc(name)
  local v = _G
  for p in name:gmatch('[^%.]+') do
    if type(v) ~= 'table' then return nil end
    v = v[p]
  end
  if type(v) == 'function' then return v end
end
function H.addpath(p) package.path = p .. '/?.lua;' .. package.path end
function H.tb(m) return debug.traceback(tostring(m), 2) end
return H
";
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static readonly List<Delegate> keep = new List<Delegate>();     // delegates handed to native code
        static readonly LuaCSFunction gcFn = ToLua.Gc, delFn = ToLua.CallDelegate, strFn = ToLua.op_ToString;

        internal IntPtr L;
        internal readonly ConcurrentQueue<int> deadRefs = new ConcurrentQueue<int>();   // refs of finalized LuaFunctions
        readonly List<string> searchPaths = new List<string>();
        string current;

        public LuaState()
        {
            L = luaL_newstate();
            if (L == IntPtr.Zero) throw new LuaException("cannot create Lua state");
            luaL_openlibs(L);
            lock (states) states[L] = this;
            byte[] code = Encoding.UTF8.GetBytes(Boot);
            if (luaL_loadbuffer(L, code, (UIntPtr)code.Length, "=LuaInterface") != 0) throw new LuaException(lua_tostring(L, -1));
            lua_pushcclosure(L, gcFn, 0);
            lua_pushcclosure(L, delFn, 0);
            lua_pushcclosure(L, strFn, 0);
            if (lua_pcall(L, 3, 1, 0) != 0) throw new LuaException(lua_tostring(L, -1));
            lua_pushstring(L, "main");
            lua_pushthread(L);
            lua_rawset(L, -3);
            lua_pushstring(L, "luainterface");
            lua_insert(L, -2);
            lua_rawset(L, LUA_REGISTRYINDEX);
            lua_settop(L, 0);
        }

        /// <summary>The LuaState owning L (L may be a coroutine of it), or null.</summary>
        internal static LuaState From(IntPtr L)
        {
            lock (states) if (states.TryGetValue(L, out LuaState s)) return s;
            PushHelper(L, "main");
            IntPtr main = lua_tothread(L, -1);
            lua_pop(L, 1);
            lock (states) return states.TryGetValue(main, out LuaState s) ? s : null;
        }

        internal IntPtr Check()
        {
            if (L == IntPtr.Zero) throw new LuaException("the Lua state is closed");
            while (deadRefs.TryDequeue(out int r)) luaL_unref(L, LUA_REGISTRYINDEX, r);
            return L;
        }

        /// <summary>Calls the function below nargs arguments under pcall with a traceback handler; throws on error.</summary>
        internal static void PCall(IntPtr L, int nargs, int nres)
        {
            int fn = lua_gettop(L) - nargs;
            PushHelper(L, "tb");
            lua_insert(L, fn);
            int status = lua_pcall(L, nargs, nres, fn);
            lua_remove(L, fn);
            if (status != 0)
            {
                string msg = lua_tostring(L, -1) ?? "(error object is a " + luaL_typename(L, -1) + " value)";
                lua_pop(L, 1);
                throw new LuaException(msg);
            }
        }

        /// <summary>Runs helper H[name](args) under pcall, leaving nres results on the stack.</summary>
        void Run(string name, int nres, params object[] args)
        {
            Check();
            int top = lua_gettop(L);
            lua_checkstack(L, args.Length + 4);
            PushHelper(L, name);
            foreach (object a in args)
                if (a is LuaCSFunction f) { lock (keep) keep.Add(f); lua_pushcclosure(L, f, 0); }
                else ToLua.Push(L, a);
            try { PCall(L, args.Length, nres); }
            catch { lua_settop(L, top); throw; }
        }

        static LuaCSFunction Safe(LuaCSFunction fn)
        {
            if (fn == null) return null;
            return l => { try { return fn(l); } catch (Exception e) { return toluaL_exception(l, e); } };
        }

        public void AddSearchPath(string fullPath)
        {
            // ToLua throws for a path that is not rooted, but this stub accepts any path.
            fullPath = fullPath.Replace('\\', '/');
            if (fullPath.Length > 1 && fullPath.EndsWith("/")) fullPath = fullPath.Substring(0, fullPath.Length - 1);
            Run("addpath", 0, fullPath);
            searchPaths.Insert(0, fullPath);
        }

        public void DoFile(string fileName)
        {
            Check();
            string path = fileName;
            foreach (string dir in searchPaths)
            {
                if (File.Exists(path)) break;
                foreach (string p in new[] { Path.Combine(dir, fileName), Path.Combine(dir, fileName + ".lua") })
                    if (File.Exists(p)) { path = p; break; }
            }
            byte[] code;
            try { code = File.ReadAllBytes(path); }
            catch (Exception e) { throw new LuaException("cannot open " + fileName + ": " + e.Message); }
            int skip = code.Length >= 3 && code[0] == 0xEF && code[1] == 0xBB && code[2] == 0xBF ? 3 : 0;
            if (skip > 0) code = code[skip..];
            int top = lua_gettop(L);
            if (luaL_loadbuffer(L, code, (UIntPtr)code.Length, "@" + fileName) != 0)
            {
                string msg = lua_tostring(L, -1);
                lua_settop(L, top);
                throw new LuaException(msg);
            }
            try { PCall(L, 0, 0); }
            finally { lua_settop(L, top); }
        }

        public LuaFunction GetFunction(string name)
        {
            int top = lua_gettop(Check());
            try
            {
                Run("getfunc", 1, name);
                return lua_type(L, -1) == LUA_TFUNCTION ? new LuaFunction(this, luaL_ref(L, LUA_REGISTRYINDEX), name) : null;
            }
            catch (LuaException) { return null; }
            finally { lua_settop(L, top); }
        }

        public void BeginClass(Type t, Type baseType)
        {
            current = ToLua.Key(t);
            Run("begin", 0, current, current.Replace('+', '.'), baseType == null ? null : ToLua.Key(baseType));
        }

        public void RegFunction(string name, LuaCSFunction fn) => Run("func", 0, current, name, Safe(fn));

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set) => Run("var", 0, current, name, Safe(get), Safe(set));

        public void EndClass()
        {
            Run("finish", 0, current);
            current = null;
        }

        public void Dispose()
        {
            IntPtr l = L;
            if (l == IntPtr.Zero) return;
            L = IntPtr.Zero;
            lock (states) states.Remove(l);
            lua_close(l);
        }
    }

    public class LuaFunction : IDisposable
    {
        public string name;
        readonly LuaState state;
        int reference;

        internal LuaFunction(LuaState state, int reference, string name)
        {
            this.state = state;
            this.reference = reference;
            this.name = name;
        }

        ~LuaFunction()
        {
            if (reference > 0 && state.L != IntPtr.Zero) state.deadRefs.Enqueue(reference);
        }

        /// <summary>A new reference to the function at idx of L (or of a coroutine of a known state).</summary>
        internal static LuaFunction FromStack(IntPtr L, int idx)
        {
            LuaState s = LuaState.From(L);
            if (s == null) return null;
            s.Check();
            lua_pushvalue(L, idx);
            return new LuaFunction(s, luaL_ref(L, LUA_REGISTRYINDEX), null);
        }

        internal void PushTo(IntPtr L)
        {
            if (reference > 0 && state.L != IntPtr.Zero && LuaState.From(L) == state) lua_rawgeti(L, LUA_REGISTRYINDEX, reference);
            else lua_pushnil(L);
        }

        public object[] Call(params object[] args)
        {
            if (reference <= 0) throw new LuaException("call of a disposed LuaFunction " + name);
            IntPtr L = state.Check();
            int n = args?.Length ?? 0, top = lua_gettop(L);
            try
            {
                if (lua_checkstack(L, n + 4) == 0) throw new LuaException("Lua stack overflow");
                lua_rawgeti(L, LUA_REGISTRYINDEX, reference);
                for (int i = 0; i < n; i++) ToLua.Push(L, args[i]);
                LuaState.PCall(L, n, LUA_MULTRET);
                object[] r = new object[lua_gettop(L) - top];
                for (int i = 0; i < r.Length; i++) r[i] = ToLua.ToObject(L, top + 1 + i);
                return r;
            }
            finally { lua_settop(L, top); }
        }

        public void Dispose()
        {
            if (reference > 0 && state.L != IntPtr.Zero) luaL_unref(state.L, LUA_REGISTRYINDEX, reference);
            reference = 0;
            GC.SuppressFinalize(this);
        }
    }
}
