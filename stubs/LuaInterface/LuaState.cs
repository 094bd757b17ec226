// Replacement for the Lua bridge library (LuaInterface): the Lua state, Lua functions held by .NET,
// and the method and field entries the *Wrap classes register.
using System;
using System.Text;
using KeraLua;
using LuaFunction = LuaInterface.LuaFunction;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        public static ObjectTranslator translator = new ObjectTranslator();

        readonly Lua lua;
        public IntPtr L { get { return lua.Handle; } }

        public LuaState()
        {
            lua = new Lua(true);
            lua.Encoding = Encoding.UTF8;
            ObjectTranslator.Init(lua);
        }

        public static object tonetobject(IntPtr L, int index) { return ObjectTranslator.GetObject(L, index); }
        public static void pushnetobject(IntPtr L, object o) { ObjectTranslator.PushVar(L, o); }

        /// <summary>A type by its full name, from any loaded assembly.</summary>
        public static Type findType(string name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(name);
                if (type != null) return type;
            }
            return null;
        }

        /// <summary>A global, with dotted names reaching into nested tables.</summary>
        public object this[string name]
        {
            get
            {
                string[] parts = name.Split('.');
                lua.PushGlobalTable();
                foreach (string part in parts)
                {
                    if (lua.Type(-1) != LuaType.Table)
                    {
                        lua.Pop(1);
                        lua.PushNil();
                        break;
                    }
                    lua.PushString(part);
                    lua.RawGet(-2);
                    lua.Remove(-2);
                }
                object o = ObjectTranslator.GetObject(L, -1);
                lua.Pop(1);
                return o;
            }
            set
            {
                // The setter stores the whole name as one global key, dots included, unlike the
                // getter here and LuaInterface's own setter, which follow the dotted path.
                ObjectTranslator.PushVar(L, value);
                LuaDLL.lua_setglobal(L, name);
            }
        }

        /// <summary>Runs a chunk; a Lua error comes back as a LuaException.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk")
        {
            if (lua.LoadString(chunk, chunkName) != LuaStatus.OK)
            {
                string message = lua.ToString(-1, false);
                lua.Pop(1);
                throw new LuaException(message, null);
            }
            using (LuaFunction chunkFunction = new LuaFunction(lua, lua.Ref(LuaRegistry.Index)))
            {
                return chunkFunction.Call();
            }
        }

        public void Dispose() { lua.Close(); }
    }

    public class LuaFunction : IDisposable
    {
        Lua lua;
        int reference;

        public LuaFunction(Lua lua, int reference)
        {
            this.lua = lua.MainThread;
            this.reference = reference;
        }

        internal void Push(Lua target)
        {
            if (lua == null || lua.Handle == IntPtr.Zero) target.PushNil();
            else target.RawGetInteger(LuaRegistry.Index, reference);
        }

        /// <summary>Calls the function protected and gives its results; a released function, or one
        /// of a closed state, does nothing and gives null.</summary>
        public object[] Call(params object[] args)
        {
            if (lua == null || lua.Handle == IntPtr.Zero) return null;
            int top = lua.GetTop();
            Push(lua);
            if (args != null) foreach (object arg in args) ObjectTranslator.PushVar(lua.Handle, arg);
            ObjectTranslator.ProtectedCall(lua, args == null ? 0 : args.Length, -1);
            object[] results = new object[lua.GetTop() - top];
            for (int i = 0; i < results.Length; i++) results[i] = ObjectTranslator.GetObject(lua.Handle, top + 1 + i);
            lua.SetTop(top);
            return results;
        }

        public void Dispose()
        {
            if (lua == null) return;
            if (lua.Handle != IntPtr.Zero) lua.Unref(LuaRegistry.Index, reference);
            lua = null;
        }
    }
}

public struct LuaMethod
{
    public string name;
    public LuaInterface.LuaCSFunction func;

    public LuaMethod(string name, LuaInterface.LuaCSFunction func)
    {
        this.name = name;
        this.func = func;
    }
}

public struct LuaField
{
    public string name;
    public LuaInterface.LuaCSFunction getter;
    public LuaInterface.LuaCSFunction setter;

    public LuaField(string name, LuaInterface.LuaCSFunction getter, LuaInterface.LuaCSFunction setter)
    {
        this.name = name;
        this.getter = getter;
        this.setter = setter;
    }
}
