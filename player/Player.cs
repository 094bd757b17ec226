// The host's part, in place of the engine: it loads the scene and runs its frames. A frame runs, for
// every enabled behaviour of every active object, Start once, then Update, LateUpdate, and OnGUI
// for a Layout and a Repaint event on those already started; methods are found by name, as the
// engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
    static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    public static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: Player <lua folder> <frames>");
            return 2;
        }
        Begin(args[0]);
        for (int i = 1; i < int.Parse(args[1]); i++)
        {
            Frame();
        }
        End();
        return 0;
    }

    /// <summary>Loads the scene: GuiManager first, one frame of the loading screen, then LuaManager.</summary>
    public static GameObject Begin(string luaFolder)
    {
        Config.DataPath = luaFolder;
        Config.NetworkCheckHost = "127.0.0.1";
        Time.time = 0;
        started.Clear();
        GameObject main = new GameObject("Main");
        main.AddComponent<GuiManager>();
        Frame();
        main.AddComponent<LuaManager>();
        return main;
    }

    static MonoBehaviour[] Live()
    {
        return UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>()
            .Where(b => b != null && b.enabled && b.gameObject.activeInHierarchy).ToArray();
    }

    /// <summary>The live behaviours whose Start has run; one added during a frame waits for the next.</summary>
    static MonoBehaviour[] Started()
    {
        return Live().Where(started.Contains).ToArray();
    }

    static void Call(MonoBehaviour b, string method)
    {
        if (b == null) return;
        MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (m == null) return;
        try
        {
            m.Invoke(b, null);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogException(e.InnerException);
        }
    }

    public static void Frame()
    {
        foreach (MonoBehaviour b in Live())
        {
            if (started.Add(b)) Call(b, "Start");
        }
        foreach (MonoBehaviour b in Started()) Call(b, "Update");
        foreach (MonoBehaviour b in Started()) Call(b, "LateUpdate");
        foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
        {
            Event.current.type = type;
            foreach (MonoBehaviour b in Started()) Call(b, "OnGUI");
        }
        Time.time += Time.deltaTime;
    }

    /// <summary>Destroys the scene, which calls each behaviour's OnDestroy.</summary>
    public static void End()
    {
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
        {
            if (t != null && t.parent == null) UnityEngine.Object.Destroy(t.gameObject);
        }
    }
}
