/*
 * Exposes the LuaFramework.GameStartUp component to Lua through ToLua. Register declares the class
 * with MonoBehaviour as its base and binds each Lua-visible name to one static callback below.
 * Method callbacks check their arguments on the Lua stack, call the matching C# member, push any
 * result and return how many values they pushed. Field callbacks come in get_/set_ pairs that read
 * the receiver from stack slot 1 and, for setters, the new value from slot 2. Every callback
 * catches exceptions and hands them to LuaDLL.toluaL_exception, so failures reach Lua as errors.
 */
using LuaInterface;

/// <summary>
/// Has no state of its own; every member is a static callback or the Register entry point, so the
/// bindings exist only after Register has run against a LuaState.
/// </summary>
public class LuaFramework_GameStartUpWrap
{
	/// <summary>
	/// Must run before any Lua script touches GameStartUp, because the names below are only
	/// reachable from Lua once the class has been closed by EndClass.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar call after this line attaches to GameStartUp until
		// EndClass, so the order BeginClass, registrations, EndClass has to be kept; MonoBehaviour
		// is passed as the base type for this class.
		L.BeginClass(typeof(LuaFramework.GameStartUp), typeof(UnityEngine.MonoBehaviour));
		// The quoted strings are the names Lua scripts use; renaming one here breaks every script
		// that calls it, even when the C# method keeps its name.
		L.RegFunction("ShowTipPanel", ShowTipPanel);
		L.RegFunction("RefreshVersion", RefreshVersion);
		L.RegFunction("RefreshBanHao", RefreshBanHao);
		L.RegFunction("ShowLoginObj", ShowLoginObj);
		L.RegFunction("ResetTicker", ResetTicker);
		L.RegFunction("StartLoading", StartLoading);
		L.RegFunction("HideLoginBtn", HideLoginBtn);
		// The Lua name keeps the lower-case spelling of the C# method, so scripts must call
		// setHideWXLoginBtn exactly as written.
		L.RegFunction("setHideWXLoginBtn", setHideWXLoginBtn);
		L.RegFunction("StartLogin", StartLogin);
		L.RegFunction("StartLoginCommon", StartLoginCommon);
		L.RegFunction("StartLogin233", StartLogin233);
		L.RegFunction("ImmediateLogin", ImmediateLogin);
		L.RegFunction("ExigenStop", ExigenStop);
		L.RegFunction("CheckMemory", CheckMemory);
		L.RegFunction("OpenAppStore", OpenAppStore);
		L.RegFunction("ShowLoadingPanel", ShowLoadingPanel);
		L.RegFunction("SetEvent", SetEvent);
		L.RegFunction("CenterGroupActive", CenterGroupActive);
		// Binds Lua's == operator for these userdata to op_Equality, so comparisons go through
		// UnityEngine.Object equality rather than raw reference identity.
		L.RegFunction("__eq", op_Equality);
		// Uses the shared ToLua.op_ToString helper instead of a class-specific callback, so
		// tostring on a GameStartUp gives whatever that helper produces.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter; Instance is static, so its getter reads no
		// receiver from the stack.
		L.RegVar("Instance", get_Instance, set_Instance);
		L.RegVar("IsLoading", get_IsLoading, set_IsLoading);
		L.RegVar("HnitMsg", get_HnitMsg, set_HnitMsg);
		L.RegVar("TipLogin", get_TipLogin, set_TipLogin);
		L.RegVar("WXLogin", get_WXLogin, set_WXLogin);
		L.RegVar("GuestBtn", get_GuestBtn, set_GuestBtn);
		L.RegVar("LoginObj", get_LoginObj, set_LoginObj);
		L.RegVar("NoticeBtn", get_NoticeBtn, set_NoticeBtn);
		L.RegVar("NoticeCloseBtn", get_NoticeCloseBtn, set_NoticeCloseBtn);
		L.RegVar("NickNameInput", get_NickNameInput, set_NickNameInput);
		L.RegVar("forceServerInput", get_forceServerInput, set_forceServerInput);
		L.RegVar("SliderObj", get_SliderObj, set_SliderObj);
		L.RegVar("Hint", get_Hint, set_Hint);
		L.RegVar("ToggleGuide", get_ToggleGuide, set_ToggleGuide);
		L.RegVar("BanHao", get_BanHao, set_BanHao);
		L.RegVar("Cur_msg", get_Cur_msg, set_Cur_msg);
		L.RegVar("NoticePanel", get_NoticePanel, set_NoticePanel);
		L.RegVar("AboutUserPanel", get_AboutUserPanel, set_AboutUserPanel);
		L.RegVar("btnUseragreement", get_btnUseragreement, set_btnUseragreement);
		L.RegVar("btnPrivacypolicy", get_btnPrivacypolicy, set_btnPrivacypolicy);
		L.RegVar("btnRefuse", get_btnRefuse, set_btnRefuse);
		L.RegVar("btnAgree", get_btnAgree, set_btnAgree);
		L.RegVar("TipPanel", get_TipPanel, set_TipPanel);
		L.RegVar("TipTitle", get_TipTitle, set_TipTitle);
		L.RegVar("TipTip", get_TipTip, set_TipTip);
		L.RegVar("TipCancel", get_TipCancel, set_TipCancel);
		L.RegVar("TipLink", get_TipLink, set_TipLink);
		L.RegVar("TipOk", get_TipOk, set_TipOk);
		L.RegVar("CenterGroup", get_CenterGroup, set_CenterGroup);
		L.RegVar("Logo", get_Logo, set_Logo);
		L.RegVar("warnMsgText", get_warnMsgText, set_warnMsgText);
		L.RegVar("is_warnMsg", get_is_warnMsg, set_is_warnMsg);
		L.RegVar("warnMsg", get_warnMsg, set_warnMsg);
		L.RegVar("ticker", get_ticker, set_ticker);
		L.RegVar("TargetValue", get_TargetValue, set_TargetValue);
		// SetVersion gets a getter and a null setter, so Lua can read it but no callback exists to
		// assign it.
		L.RegVar("SetVersion", get_SetVersion, null);
		// Closes the class; registrations made after this point would not attach to GameStartUp.
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets an ahead-of-time build hand this static method to native Lua as a
	/// function pointer; every callback in the class carries it for the same reason. ShowTipPanel
	/// takes the receiver plus two strings, a boolean and two actions.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowTipPanel(System.IntPtr L)
	{
		try
		{
			// Six counts the receiver at slot 1 plus five arguments, so Lua must call this with
			// colon syntax; a dot call passes one value fewer and fails this check.
			ToLua.CheckArgsCount(L, 6);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			// Slot 4 must hold a Lua boolean to become arg2.
			bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
			// Slots 5 and 6 must hold values CheckDelegate can turn into System.Action; the two
			// actions are handed to ShowTipPanel in that order.
			System.Action arg3 = (System.Action)ToLua.CheckDelegate<System.Action>(L, 5);
			System.Action arg4 = (System.Action)ToLua.CheckDelegate<System.Action>(L, 6);
			obj.ShowTipPanel(arg0, arg1, arg2, arg3, arg4);
			// Returning 0 tells Lua the call produced no results.
			return 0;
		}
		catch (System.Exception e)
		{
			// The int returned by toluaL_exception is passed straight back to Lua, which is how
			// the C# exception becomes a Lua error.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// RefreshVersion is static, so no receiver is read.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshVersion(System.IntPtr L)
	{
		try
		{
			// Zero arguments means scripts call it with dot syntax; obj:RefreshVersion() would
			// push the receiver and fail this count check.
			ToLua.CheckArgsCount(L, 0);
			LuaFramework.GameStartUp.RefreshVersion();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static wrapper; the single slot holds the string itself, not a receiver.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshBanHao(System.IntPtr L)
	{
		try
		{
			// Count 1 with a string at slot 1: a call like GameStartUp.RefreshBanHao(s) passes,
			// while a colon call puts the receiver at slot 1 and the count becomes 2.
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			LuaFramework.GameStartUp.RefreshBanHao(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance method with no arguments besides the receiver.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowLoginObj(System.IntPtr L)
	{
		try
		{
			// Count 1 is the receiver alone; any extra Lua argument makes the call fail here.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises an error if slot 1 is not a GameStartUp, so the call below never
			// runs on a wrong type.
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			obj.ShowLoginObj();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance call with no arguments; only the receiver is read.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetTicker(System.IntPtr L)
	{
		try
		{
			// Only the receiver is expected.
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			obj.ResetTicker();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver plus one string argument.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartLoading(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			// CheckString requires a value ToLua accepts as a string at slot 2.
			string arg0 = ToLua.CheckString(L, 2);
			obj.StartLoading(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance call with no arguments.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideLoginBtn(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			// Runs on the receiver checked at slot 1.
			obj.HideLoginBtn();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver plus one number truncated to int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setHideWXLoginBtn(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			// luaL_checknumber yields a double and the C# cast truncates toward zero, so 2.9
			// becomes 2 and -2.9 becomes -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.setHideWXLoginBtn(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance call with no arguments.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartLogin(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			// Only the receiver is read; nothing is pushed back.
			obj.StartLogin();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same shape as StartLogin: receiver only, no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartLoginCommon(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			// Called on the receiver at slot 1.
			obj.StartLoginCommon();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver plus one string argument.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartLogin233(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			// The string at slot 2 is passed unchanged to StartLogin233.
			string arg0 = ToLua.CheckString(L, 2);
			obj.StartLogin233(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance call with no arguments.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ImmediateLogin(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			// Runs on the checked receiver.
			obj.ImmediateLogin();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver plus an int and two strings, in that order.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ExigenStop(System.IntPtr L)
	{
		try
		{
			// Four counts the receiver; Lua passes three arguments after it with colon syntax.
			ToLua.CheckArgsCount(L, 4);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			// Truncated like the other int conversions: 3.7 arrives as 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// Slots 3 and 4 map to arg1 and arg2; swapping them in Lua swaps them in the call.
			string arg1 = ToLua.CheckString(L, 3);
			string arg2 = ToLua.CheckString(L, 4);
			obj.ExigenStop(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The only method wrapper here that returns a value to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckMemory(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			// The float result is widened to a Lua number when pushed.
			float o = obj.CheckMemory();
			LuaDLL.lua_pushnumber(L, o);
			// Returning 1 tells Lua that exactly one value, the number just pushed, is the result.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver plus one string argument.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OpenAppStore(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			// The string at slot 2 is forwarded as the sole argument.
			string arg0 = ToLua.CheckString(L, 2);
			obj.OpenAppStore(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Chooses between the two C# overloads by how many values Lua passed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowLoadingPanel(System.IntPtr L)
	{
		try
		{
			// Uses lua_gettop instead of CheckArgsCount because two counts are valid; the count
			// includes the receiver.
			int count = LuaDLL.lua_gettop(L);

			// Two values means receiver plus a number, e.g. obj:ShowLoadingPanel(0.5) takes the
			// one-argument overload.
			if (count == 2)
			{
				LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
				// The Lua double is narrowed to float, so values beyond float precision lose
				// digits.
				float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.ShowLoadingPanel(arg0);
				return 0;
			}
			else if (count == 3)
			{
				// Three values, e.g. obj:ShowLoadingPanel(0.5, "text"), select the overload that
				// also takes a string at slot 3.
				LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
				float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				obj.ShowLoadingPanel(arg0, arg1);
				return 0;
			}
			else
			{
				// Any other count, such as a dot call with one number or four or more values,
				// raises this Lua error; luaL_throw's return value becomes the callback's result.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.GameStartUp.ShowLoadingPanel");
			}
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver plus one string argument.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetEvent(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			// The string at slot 2 is forwarded unchanged.
			obj.SetEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Receiver plus one boolean argument.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CenterGroupActive(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 1);
			// Slot 2 must be a Lua boolean to become arg0.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.CenterGroupActive(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs the __eq metamethod bound in Register.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check; if either value is not a UnityEngine.Object the cast
			// throws and the catch turns it into a Lua error, while nil gives null.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object overloads ==, so a destroyed object compares equal to null and
			// two wrappers of the same object compare equal.
			bool o = arg0 == arg1;
			// The comparison result is pushed as a Lua boolean and counted as one return value.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static getter: no receiver is read, and the current Instance, possibly null, is pushed
	/// as-is.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			ToLua.Push(L, LuaFramework.GameStartUp.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads IsLoading from the receiver at slot 1 and pushes it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsLoading(System.IntPtr L)
	{
		// Declared outside the try so the catch block can pass whatever was read from slot 1 to
		// toluaL_exception.
		object o = null;

		try
		{
			// ToObject does no type check: a nil receiver leaves o null and the field read throws,
			// and a value of another type makes the cast throw; both end in the catch.
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			bool ret = obj.IsLoading;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The message names the field, so a failure from a nil receiver points at IsLoading.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsLoading on a nil value");
		}
	}

	/// <summary>
	/// Reads the HnitMsg Text from the receiver and pushes it as userdata; the field name is used
	/// exactly as spelled.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HnitMsg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text ret = obj.HnitMsg;
			// Push wraps the Text component so Lua receives a Unity object it can call into.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HnitMsg on a nil value");
		}
	}

	/// <summary>
	/// Getter for the TipLogin Text; same receiver handling as get_IsLoading.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TipLogin(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text ret = obj.TipLogin;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipLogin on a nil value");
		}
	}

	/// <summary>
	/// Getter for the WXLogin Button, pushed as Unity userdata.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WXLogin(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button ret = obj.WXLogin;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WXLogin on a nil value");
		}
	}

	/// <summary>
	/// Getter for the GuestBtn Button.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GuestBtn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button ret = obj.GuestBtn;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GuestBtn on a nil value");
		}
	}

	/// <summary>
	/// Getter for the LoginObj GameObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LoginObj(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.GameObject ret = obj.LoginObj;
			// PushSealed is used for GameObject, which is a sealed type, while component fields
			// below go through Push.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LoginObj on a nil value");
		}
	}

	/// <summary>
	/// Getter for the NoticeBtn Button.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NoticeBtn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button ret = obj.NoticeBtn;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NoticeBtn on a nil value");
		}
	}

	/// <summary>
	/// Getter for the NoticeCloseBtn Button.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NoticeCloseBtn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button ret = obj.NoticeCloseBtn;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NoticeCloseBtn on a nil value");
		}
	}

	/// <summary>
	/// Getter for the NickNameInput InputField.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NickNameInput(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.InputField ret = obj.NickNameInput;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NickNameInput on a nil value");
		}
	}

	/// <summary>
	/// Getter for the forceServerInput InputField.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_forceServerInput(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.InputField ret = obj.forceServerInput;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index forceServerInput on a nil value");
		}
	}

	/// <summary>
	/// Getter for the SliderObj GameObject; pushed with PushSealed like LoginObj.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SliderObj(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.GameObject ret = obj.SliderObj;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SliderObj on a nil value");
		}
	}

	/// <summary>
	/// Getter for the Hint Text.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Hint(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text ret = obj.Hint;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Hint on a nil value");
		}
	}

	/// <summary>
	/// Getter for the ToggleGuide Toggle.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ToggleGuide(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Toggle ret = obj.ToggleGuide;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ToggleGuide on a nil value");
		}
	}

	/// <summary>
	/// Getter for the BanHao Text.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BanHao(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text ret = obj.BanHao;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BanHao on a nil value");
		}
	}

	/// <summary>
	/// Getter for the Cur_msg Text.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Cur_msg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text ret = obj.Cur_msg;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Cur_msg on a nil value");
		}
	}

	/// <summary>
	/// Getter for the NoticePanel Transform.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NoticePanel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.Transform ret = obj.NoticePanel;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NoticePanel on a nil value");
		}
	}

	/// <summary>
	/// Getter for the AboutUserPanel Transform.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AboutUserPanel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.Transform ret = obj.AboutUserPanel;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AboutUserPanel on a nil value");
		}
	}

	/// <summary>
	/// Getter for the btnUseragreement Button.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_btnUseragreement(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button ret = obj.btnUseragreement;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index btnUseragreement on a nil value");
		}
	}

	/// <summary>
	/// Getter for the btnPrivacypolicy Button.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_btnPrivacypolicy(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button ret = obj.btnPrivacypolicy;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index btnPrivacypolicy on a nil value");
		}
	}

	/// <summary>
	/// Getter for the btnRefuse Button.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_btnRefuse(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button ret = obj.btnRefuse;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index btnRefuse on a nil value");
		}
	}

	/// <summary>
	/// Getter for the btnAgree Button.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_btnAgree(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button ret = obj.btnAgree;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index btnAgree on a nil value");
		}
	}

	/// <summary>
	/// Getter for the TipPanel Transform.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TipPanel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.Transform ret = obj.TipPanel;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipPanel on a nil value");
		}
	}

	/// <summary>
	/// Getter for the TipTitle Text.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TipTitle(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text ret = obj.TipTitle;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipTitle on a nil value");
		}
	}

	/// <summary>
	/// Getter for the TipTip Text.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TipTip(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text ret = obj.TipTip;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipTip on a nil value");
		}
	}

	/// <summary>
	/// Getter for the TipCancel Button.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TipCancel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button ret = obj.TipCancel;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipCancel on a nil value");
		}
	}

	/// <summary>
	/// Getter for the TipLink Button.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TipLink(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button ret = obj.TipLink;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipLink on a nil value");
		}
	}

	/// <summary>
	/// Getter for the TipOk Button.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TipOk(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button ret = obj.TipOk;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipOk on a nil value");
		}
	}

	/// <summary>
	/// Getter for the CenterGroup GameObject, pushed with PushSealed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CenterGroup(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.GameObject ret = obj.CenterGroup;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CenterGroup on a nil value");
		}
	}

	/// <summary>
	/// Getter for the Logo GameObject, pushed with PushSealed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Logo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.GameObject ret = obj.Logo;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Logo on a nil value");
		}
	}

	/// <summary>
	/// Getter for the warnMsgText Text.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_warnMsgText(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text ret = obj.warnMsgText;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index warnMsgText on a nil value");
		}
	}

	/// <summary>
	/// Pushes the is_warnMsg flag as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_is_warnMsg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			bool ret = obj.is_warnMsg;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index is_warnMsg on a nil value");
		}
	}

	/// <summary>
	/// Pushes the warnMsg string field as a Lua string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_warnMsg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			string ret = obj.warnMsg;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index warnMsg on a nil value");
		}
	}

	/// <summary>
	/// Pushes the int ticker as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ticker(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			int ret = obj.ticker;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ticker on a nil value");
		}
	}

	/// <summary>
	/// Pushes the float TargetValue, widened to a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TargetValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			float ret = obj.TargetValue;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TargetValue on a nil value");
		}
	}

	/// <summary>
	/// Only accessor for SetVersion, since Register gave it no setter; it pushes the Image
	/// component.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SetVersion(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Image ret = obj.SetVersion;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SetVersion on a nil value");
		}
	}

	/// <summary>
	/// Static setter: the class is not read from slot 1, and the new value comes from slot 2 as in
	/// the instance setters.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Instance(System.IntPtr L)
	{
		try
		{
			// CheckObject rejects anything that is not a GameStartUp before the static field is
			// replaced.
			LuaFramework.GameStartUp arg0 = (LuaFramework.GameStartUp)ToLua.CheckObject<LuaFramework.GameStartUp>(L, 2);
			// Replaces the static Instance that get_Instance returns to every later Lua read.
			LuaFramework.GameStartUp.Instance = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Assigns IsLoading from a Lua boolean at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsLoading(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same receiver handling as the getters: no type check here, so a nil or wrong
			// receiver fails at the cast or assignment and reaches the catch.
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			// A non-boolean at slot 2 raises an error before the field changes.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsLoading = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsLoading on a nil value");
		}
	}

	/// <summary>
	/// Assigns HnitMsg; the value must pass the Text type check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HnitMsg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			// CheckObject raises an error if slot 2 is not a Text, so the field keeps its old
			// value in that case.
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckObject<UnityEngine.UI.Text>(L, 2);
			obj.HnitMsg = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HnitMsg on a nil value");
		}
	}

	/// <summary>
	/// Assigns TipLogin from a Text at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TipLogin(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckObject<UnityEngine.UI.Text>(L, 2);
			obj.TipLogin = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipLogin on a nil value");
		}
	}

	/// <summary>
	/// Assigns WXLogin from a Button at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_WXLogin(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)ToLua.CheckObject<UnityEngine.UI.Button>(L, 2);
			obj.WXLogin = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WXLogin on a nil value");
		}
	}

	/// <summary>
	/// Assigns GuestBtn from a Button at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GuestBtn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)ToLua.CheckObject<UnityEngine.UI.Button>(L, 2);
			obj.GuestBtn = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GuestBtn on a nil value");
		}
	}

	/// <summary>
	/// Assigns LoginObj from a GameObject at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LoginObj(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			// Uses the non-generic CheckObject with an explicit GameObject type, matching the
			// other GameObject setters.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.LoginObj = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LoginObj on a nil value");
		}
	}

	/// <summary>
	/// Assigns NoticeBtn from a Button at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_NoticeBtn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)ToLua.CheckObject<UnityEngine.UI.Button>(L, 2);
			obj.NoticeBtn = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NoticeBtn on a nil value");
		}
	}

	/// <summary>
	/// Assigns NoticeCloseBtn from a Button at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_NoticeCloseBtn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)ToLua.CheckObject<UnityEngine.UI.Button>(L, 2);
			obj.NoticeCloseBtn = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NoticeCloseBtn on a nil value");
		}
	}

	/// <summary>
	/// Assigns NickNameInput from an InputField at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_NickNameInput(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.InputField arg0 = (UnityEngine.UI.InputField)ToLua.CheckObject<UnityEngine.UI.InputField>(L, 2);
			obj.NickNameInput = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NickNameInput on a nil value");
		}
	}

	/// <summary>
	/// Assigns forceServerInput from an InputField at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_forceServerInput(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.InputField arg0 = (UnityEngine.UI.InputField)ToLua.CheckObject<UnityEngine.UI.InputField>(L, 2);
			obj.forceServerInput = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index forceServerInput on a nil value");
		}
	}

	/// <summary>
	/// Assigns SliderObj from a GameObject, checked with the non-generic CheckObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SliderObj(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.SliderObj = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SliderObj on a nil value");
		}
	}

	/// <summary>
	/// Assigns Hint from a Text at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Hint(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckObject<UnityEngine.UI.Text>(L, 2);
			obj.Hint = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Hint on a nil value");
		}
	}

	/// <summary>
	/// Assigns ToggleGuide from a Toggle at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ToggleGuide(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Toggle arg0 = (UnityEngine.UI.Toggle)ToLua.CheckObject<UnityEngine.UI.Toggle>(L, 2);
			obj.ToggleGuide = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ToggleGuide on a nil value");
		}
	}

	/// <summary>
	/// Assigns BanHao from a Text at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BanHao(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckObject<UnityEngine.UI.Text>(L, 2);
			obj.BanHao = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BanHao on a nil value");
		}
	}

	/// <summary>
	/// Assigns Cur_msg from a Text at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Cur_msg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckObject<UnityEngine.UI.Text>(L, 2);
			obj.Cur_msg = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Cur_msg on a nil value");
		}
	}

	/// <summary>
	/// Assigns NoticePanel from a Transform at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_NoticePanel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			obj.NoticePanel = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NoticePanel on a nil value");
		}
	}

	/// <summary>
	/// Assigns AboutUserPanel from a Transform at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AboutUserPanel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			obj.AboutUserPanel = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AboutUserPanel on a nil value");
		}
	}

	/// <summary>
	/// Assigns btnUseragreement from a Button at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_btnUseragreement(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)ToLua.CheckObject<UnityEngine.UI.Button>(L, 2);
			obj.btnUseragreement = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index btnUseragreement on a nil value");
		}
	}

	/// <summary>
	/// Assigns btnPrivacypolicy from a Button at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_btnPrivacypolicy(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)ToLua.CheckObject<UnityEngine.UI.Button>(L, 2);
			obj.btnPrivacypolicy = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index btnPrivacypolicy on a nil value");
		}
	}

	/// <summary>
	/// Assigns btnRefuse from a Button at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_btnRefuse(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)ToLua.CheckObject<UnityEngine.UI.Button>(L, 2);
			obj.btnRefuse = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index btnRefuse on a nil value");
		}
	}

	/// <summary>
	/// Assigns btnAgree from a Button at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_btnAgree(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)ToLua.CheckObject<UnityEngine.UI.Button>(L, 2);
			obj.btnAgree = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index btnAgree on a nil value");
		}
	}

	/// <summary>
	/// Assigns TipPanel from a Transform at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TipPanel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			obj.TipPanel = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipPanel on a nil value");
		}
	}

	/// <summary>
	/// Assigns TipTitle from a Text at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TipTitle(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckObject<UnityEngine.UI.Text>(L, 2);
			obj.TipTitle = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipTitle on a nil value");
		}
	}

	/// <summary>
	/// Assigns TipTip from a Text at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TipTip(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckObject<UnityEngine.UI.Text>(L, 2);
			obj.TipTip = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipTip on a nil value");
		}
	}

	/// <summary>
	/// Assigns TipCancel from a Button at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TipCancel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)ToLua.CheckObject<UnityEngine.UI.Button>(L, 2);
			obj.TipCancel = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipCancel on a nil value");
		}
	}

	/// <summary>
	/// Assigns TipLink from a Button at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TipLink(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)ToLua.CheckObject<UnityEngine.UI.Button>(L, 2);
			obj.TipLink = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipLink on a nil value");
		}
	}

	/// <summary>
	/// Assigns TipOk from a Button at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TipOk(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)ToLua.CheckObject<UnityEngine.UI.Button>(L, 2);
			obj.TipOk = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipOk on a nil value");
		}
	}

	/// <summary>
	/// Assigns CenterGroup from a GameObject at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CenterGroup(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.CenterGroup = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CenterGroup on a nil value");
		}
	}

	/// <summary>
	/// Assigns Logo from a GameObject at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Logo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.Logo = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Logo on a nil value");
		}
	}

	/// <summary>
	/// Assigns warnMsgText from a Text at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_warnMsgText(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckObject<UnityEngine.UI.Text>(L, 2);
			obj.warnMsgText = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index warnMsgText on a nil value");
		}
	}

	/// <summary>
	/// Assigns the is_warnMsg flag from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_is_warnMsg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.is_warnMsg = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index is_warnMsg on a nil value");
		}
	}

	/// <summary>
	/// Assigns warnMsg from the string at slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_warnMsg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.warnMsg = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index warnMsg on a nil value");
		}
	}

	/// <summary>
	/// Assigns ticker from a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ticker(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			// The cast truncates toward zero: assigning 4.8 from Lua stores 4, and -4.8 stores -4.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ticker = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ticker on a nil value");
		}
	}

	/// <summary>
	/// Assigns TargetValue from a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TargetValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFramework.GameStartUp obj = (LuaFramework.GameStartUp)o;
			// The Lua double is narrowed to float, so TargetValue may not read back exactly as it
			// was written.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.TargetValue = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TargetValue on a nil value");
		}
	}
}
