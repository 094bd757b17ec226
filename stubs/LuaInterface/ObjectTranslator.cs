// Replacement for the Lua bridge library (LuaInterface): how .NET functions and objects reach Lua.
// A C# function is kept alive here and reached through one trampoline that catches every exception;
// a small Lua closure around it rethrows a failure as a real Lua error. .NET objects are full
// userdata holding an id: the same object always gives the same userdata, and the id is let go
// when Lua collects it. Value types go as boxed copies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    public class ObjectTranslator
    {
        class ClassInfo
        {
            public Dictionary<string, LuaCSFunction> getters = new Dictionary<string, LuaCSFunction>();
            public Dictionary<string, LuaCSFunction> setters = new Dictionary<string, LuaCSFunction>();
        }

        /// <summary>
        /// These maps are static, so every Lua state shares one set of functions, objects and ids,
        /// unlike LuaInterface, where each state has its own ObjectTranslator.
        /// </summary>
        static readonly Dictionary<int, LuaCSFunction> functions = new Dictionary<int, LuaCSFunction>();
        static readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        static readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        static readonly Dictionary<Type, ClassInfo> classes = new Dictionary<Type, ClassInfo>();
        static int lastId;

        static readonly KeraLua.LuaFunction trampoline = Trampoline;
        static readonly KeraLua.LuaFunction functionGc = FunctionGc;
        static readonly KeraLua.LuaFunction objectGc = ObjectGc;

        const string Helpers = @"
local error, traceback = error, debug.traceback
local function check(ok, ...) if ok then return ... end error((...), 0) end
return {
  wrap = function(f) return function(...) return check(f(...)) end end,
  settable = function(t, k, v) t[k] = v end,
  handler = function(e) return {e, traceback(nil, 2)} end,
  weak = setmetatable({}, {__mode = 'v'}),
}";

        /// <summary>Sets up a new state: the helper functions and the metatable of function boxes.</summary>
        internal static void Init(Lua lua)
        {
            lua.LoadString(Helpers, "=ObjectTranslator");
            lua.Call(0, 1);
            lua.SetField((int)LuaRegistry.Index, "cs.helpers");
            lua.NewTable();
            lua.PushCFunction(functionGc);
            lua.SetField(-2, "__gc");
            lua.SetField((int)LuaRegistry.Index, "cs.fnmeta");
        }

        internal static void PushHelper(Lua lua, string name)
        {
            lua.GetField((int)LuaRegistry.Index, "cs.helpers");
            lua.GetField(-1, name);
            lua.Remove(-2);
        }

        public string traceback(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            lua.Traceback(lua, 1);
            string s = lua.ToString(-1, false);
            lua.Pop(1);
            return s;
        }

        /// <summary>Calls the function under nargs arguments; a Lua error becomes a LuaException.</summary>
        internal static void ProtectedCall(Lua lua, int nargs, int nresults)
        {
            int func = lua.GetTop() - nargs;
            PushHelper(lua, "handler");
            lua.Insert(func);
            LuaStatus status = lua.PCall(nargs, nresults, func);
            lua.Remove(func);
            if (status == LuaStatus.OK) return;
            string message, trace = null;
            if (lua.Type(-1) == LuaType.Table)
            {
                lua.RawGetInteger(-1, 1);
                message = lua.ToString(-1, true);
                lua.Pop(1);
                lua.RawGetInteger(-1, 2);
                trace = lua.ToString(-1, false);
                lua.Pop(2);
            }
            else
            {
                message = lua.ToString(-1, true);
                lua.Pop(1);
            }
            throw new LuaException(message, trace);
        }

        // ---- functions ----

        public static void PushFunction(IntPtr L, LuaCSFunction function)
        {
            Lua lua = Lua.FromIntPtr(L);
            int id = ++lastId;
            functions[id] = function;
            PushHelper(lua, "wrap");
            Marshal.WriteInt32(lua.NewUserData(4), id);
            lua.GetField((int)LuaRegistry.Index, "cs.fnmeta");
            lua.SetMetaTable(-2);
            lua.PushCClosure(trampoline, 1);
            lua.Call(1, 1);
        }

        static int Trampoline(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            int id = Marshal.ReadInt32(lua.ToUserData(Lua.UpValueIndex(1)));
            try
            {
                int n = functions[id](L);
                lua.CheckStack(n + 2);
                while (lua.GetTop() < n) lua.PushNil();
                lua.PushBoolean(true);
                lua.Insert(-(n + 1));
                return n + 1;
            }
            catch (Exception e)
            {
                lua.CheckStack(2);
                lua.PushBoolean(false);
                lua.PushString(Message(e));
                return 2;
            }
        }

        static string Message(Exception e)
        {
            while (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
            if (e is LuaScriptException || e is LuaException) return e.Message;
            return e.GetType().FullName + ": " + e.Message;
        }

        /// <summary>Called while a state closes too, so it reads the box without KeraLua's wrapper.</summary>
        [DllImport("lua54", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr lua_touserdata(IntPtr L, int index);

        static int FunctionGc(IntPtr L)
        {
            functions.Remove(Marshal.ReadInt32(lua_touserdata(L, 1)));
            return 0;
        }

        // ---- objects ----

        public static void PushObject(IntPtr L, object o)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (o == null)
            {
                lua.PushNil();
                return;
            }
            Type type = o.GetType();
            bool byReference = !type.IsValueType;
            int id;
            if (byReference && ids.TryGetValue(o, out id))
            {
                PushHelper(lua, "weak");
                if (lua.RawGetInteger(-1, id) != LuaType.Nil)
                {
                    lua.Remove(-2);
                    return;
                }
                lua.Pop(2);
            }
            id = ++lastId;
            objects[id] = o;
            Marshal.WriteInt32(lua.NewUserData(4), id);
            PushMetaTable(lua, type);
            lua.SetMetaTable(-2);
            if (byReference)
            {
                ids[o] = id;
                PushHelper(lua, "weak");
                lua.PushCopy(-2);
                lua.RawSetInteger(-2, id);
                lua.Pop(1);
            }
        }

        static int ObjectGc(IntPtr L)
        {
            int id = Marshal.ReadInt32(lua_touserdata(L, 1));
            object o;
            int current;
            if (objects.TryGetValue(id, out o) && ids.TryGetValue(o, out current) && current == id) ids.Remove(o);
            objects.Remove(id);
            return 0;
        }

        /// <summary>The object a userdata made here holds; false for every other value.</summary>
        public static bool TryGetObject(IntPtr L, int index, out object o)
        {
            Lua lua = Lua.FromIntPtr(L);
            o = null;
            if (lua.Type(index) != LuaType.UserData || lua.GetMetaField(index, "__cs") == LuaType.Nil) return false;
            lua.Pop(1);
            return objects.TryGetValue(Marshal.ReadInt32(lua.ToUserData(index)), out o);
        }

        /// <summary>A Lua value as .NET sees it: userdata its object, a number a double, a function a
        /// LuaFunction; a table gives null.</summary>
        public static object GetObject(IntPtr L, int index)
        {
            Lua lua = Lua.FromIntPtr(L);
            switch (lua.Type(index))
            {
                case LuaType.Boolean: return lua.ToBoolean(index);
                case LuaType.Number: return lua.ToNumber(index);
                case LuaType.String: return lua.ToString(index, false);
                case LuaType.Function:
                    lua.PushCopy(index);
                    return new LuaFunction(lua.MainThread, lua.Ref(LuaRegistry.Index));
                case LuaType.UserData:
                    object o;
                    return TryGetObject(L, index, out o) ? o : null;
                // A table also ends here and gives null in this stub, where LuaInterface gives a
                // LuaTable.
                default: return null;
            }
        }

        /// <summary>Numbers, strings and booleans go as Lua values, functions as functions, the rest
        /// as userdata.</summary>
        public static void PushVar(IntPtr L, object o)
        {
            Lua lua = Lua.FromIntPtr(L);
            switch (o)
            {
                case null: lua.PushNil(); return;
                case bool b: lua.PushBoolean(b); return;
                case string s: lua.PushString(s); return;
                case LuaFunction f: f.Push(lua); return;
            }
            if (o.GetType().IsPrimitive && !(o is char) && !(o is IntPtr) && !(o is UIntPtr))
            {
                LuaDLL.lua_pushnumber(L, Convert.ToDouble(o));
                return;
            }
            PushObject(L, o);
        }

        static void PushMetaTable(Lua lua, Type type)
        {
            string key = "cs.mt:" + type.AssemblyQualifiedName;
            if (lua.GetField((int)LuaRegistry.Index, key) != LuaType.Nil) return;
            lua.Pop(1);
            lua.NewTable();
            lua.PushBoolean(true);
            lua.SetField(-2, "__cs");
            lua.PushCFunction(objectGc);
            lua.SetField(-2, "__gc");
            SetFunction(lua, "__index", Index);
            SetFunction(lua, "__newindex", NewIndex);
            SetFunction(lua, "__tostring", ToStringMeta);
            if (type.IsArray) SetFunction(lua, "__len", Length);
            SetFunction(lua, "__eq", Equal);
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (!classes.ContainsKey(t) || !PushClassTable(lua, t)) continue;
                foreach (string name in new[] { "__eq", "__tostring" })
                {
                    lua.PushString(name);
                    if (lua.RawGet(-2) == LuaType.Function) lua.SetField(-3, name);
                    else lua.Pop(1);
                }
                lua.Pop(1);
                break;
            }
            lua.PushCopy(-1);
            lua.SetField((int)LuaRegistry.Index, key);
        }

        static void SetFunction(Lua lua, string name, LuaCSFunction f)
        {
            PushFunction(lua.Handle, f);
            lua.SetField(-2, name);
        }

        static bool PushClassTable(Lua lua, Type type)
        {
            if (lua.GetField((int)LuaRegistry.Index, "cs.class:" + type.AssemblyQualifiedName) != LuaType.Nil) return true;
            lua.Pop(1);
            return false;
        }

        static int Index(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            object o = GetObject(L, 1);
            Array array = o as Array;
            if (array != null)
            {
                if (lua.Type(2) == LuaType.Number) PushVar(L, array.GetValue((int)lua.ToNumber(2)));
                else if (lua.ToString(2, false) == "Length") lua.PushInteger(array.Length);
                else lua.PushNil();
                return 1;
            }
            string key = lua.ToString(2, false);
            for (Type t = o.GetType(); t != null && key != null; t = t.BaseType)
            {
                ClassInfo info;
                if (!classes.TryGetValue(t, out info)) continue;
                if (PushClassTable(lua, t))
                {
                    lua.PushString(key);
                    if (lua.RawGet(-2) != LuaType.Nil) return 1;
                    lua.Pop(2);
                }
                LuaCSFunction getter;
                if (info.getters.TryGetValue(key, out getter))
                {
                    lua.SetTop(2);
                    return getter(L);
                }
            }
            lua.PushNil();
            return 1;
        }

        static int NewIndex(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            object o = GetObject(L, 1);
            Array array = o as Array;
            if (array != null)
            {
                object value = GetObject(L, 3);
                Type element = array.GetType().GetElementType();
                if (value != null && !element.IsInstanceOfType(value)) value = Convert.ChangeType(value, element);
                array.SetValue(value, (int)lua.ToNumber(2));
                return 0;
            }
            string key = lua.ToString(2, false);
            for (Type t = o.GetType(); t != null && key != null; t = t.BaseType)
            {
                ClassInfo info;
                LuaCSFunction setter;
                if (classes.TryGetValue(t, out info) && info.setters.TryGetValue(key, out setter)) return setter(L);
            }
            throw new LuaScriptException("field or property " + key + " does not exist");
        }

        /// <summary>An enum value gives the first name declared for it, so an alias does not hide it.</summary>
        static int ToStringMeta(IntPtr L)
        {
            object o = GetObject(L, 1);
            string s = o.ToString();
            if (o is Enum)
            {
                var field = o.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).FirstOrDefault(f => f.GetValue(null).Equals(o));
                if (field != null) s = field.Name;
            }
            Lua.FromIntPtr(L).PushString(s);
            return 1;
        }

        static int Length(IntPtr L)
        {
            Lua.FromIntPtr(L).PushInteger(((Array)GetObject(L, 1)).Length);
            return 1;
        }

        static int Equal(IntPtr L)
        {
            Lua.FromIntPtr(L).PushBoolean(object.Equals(GetObject(L, 1), GetObject(L, 2)));
            return 1;
        }

        // ---- class tables ----

        /// <summary>Finds or makes the table at a dotted global name and leaves it on the stack.</summary>
        static void PushLibTable(Lua lua, string name)
        {
            lua.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                lua.PushString(part);
                if (lua.RawGet(-2) != LuaType.Table)
                {
                    lua.Pop(1);
                    lua.NewTable();
                    lua.PushString(part);
                    lua.PushCopy(-2);
                    lua.RawSet(-4);
                }
                lua.Remove(-2);
            }
        }

        internal static void Register(IntPtr L, string name, Type type, LuaMethod[] methods, LuaField[] fields)
        {
            Lua lua = Lua.FromIntPtr(L);
            PushLibTable(lua, name);
            ClassInfo info = null;
            if (type != null && !classes.TryGetValue(type, out info)) classes[type] = info = new ClassInfo();
            foreach (LuaMethod m in methods)
            {
                if (type != null && type.IsEnum && Array.IndexOf(Enum.GetNames(type), m.name) >= 0)
                {
                    info.getters[m.name] = m.func;
                    continue;
                }
                PushFunction(L, m.func);
                lua.SetField(-2, m.name);
            }
            if (fields != null)
            {
                foreach (LuaField f in fields)
                {
                    if (f.getter != null) info.getters[f.name] = f.getter;
                    if (f.setter != null) info.setters[f.name] = f.setter;
                }
            }
            if (type != null)
            {
                lua.PushCopy(-1);
                lua.SetField((int)LuaRegistry.Index, "cs.class:" + type.AssemblyQualifiedName);
                lua.NewTable();
                PushObject(L, type);
                lua.SetField(-2, "__type");
                SetFunction(lua, "__index", ClassIndex);
                SetFunction(lua, "__newindex", ClassNewIndex);
                lua.SetMetaTable(-2);
            }
            lua.Pop(1);
        }

        static ClassInfo ClassOf(Lua lua)
        {
            lua.GetMetaField(1, "__type");
            object type = GetObject(lua.Handle, -1);
            lua.Pop(1);
            return classes[(Type)type];
        }

        static int ClassIndex(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            LuaCSFunction getter;
            if (ClassOf(lua).getters.TryGetValue(lua.ToString(2, false) ?? "", out getter))
            {
                lua.SetTop(2);
                return getter(L);
            }
            lua.PushNil();
            return 1;
        }

        static int ClassNewIndex(IntPtr L)
        {
            Lua lua = Lua.FromIntPtr(L);
            LuaCSFunction setter;
            if (ClassOf(lua).setters.TryGetValue(lua.ToString(2, false) ?? "", out setter)) return setter(L);
            lua.SetTop(3);
            lua.RawSet(1);
            return 0;
        }
    }
}
