using System;
using System.IO;
using LuaInterface;
using UnityEngine;

/// <summary>
/// A download that scripts poll: the WWW, and with the bundle flag the asset bundle made from its
/// bytes. LuaLoader is the require searcher that finds scripts under Config.DataPath.
/// </summary>
public class HHLoader
{
    public WWW mWWW;
    public AssetBundleCreateRequest mAssetBundle;
    public string url;
    private bool isBundle;

    public HHLoader(string url, bool isBundle)
    {
        this.url = url;
        this.isBundle = isBundle;
        mWWW = new WWW(url);
    }

    /// <summary>True once the download, and the bundle when there is one, is done.</summary>
    public bool isDone
    {
        get
        {
            if (!mWWW.isDone) return false;
            if (!isBundle || mWWW.error != null) return true;
            if (mAssetBundle == null) mAssetBundle = AssetBundle.CreateFromMemory(mWWW.bytes);
            return mAssetBundle.isDone;
        }
    }

    public UnityEngine.Object mainAsset
    {
        get { return isDone && mAssetBundle != null ? mAssetBundle.assetBundle.mainAsset : null; }
    }

    public string text { get { return mWWW.text; } }
    public byte[] bytes { get { return mWWW.bytes; } }
    public string error { get { return mWWW.error; } }

    public void destroy()
    {
        mWWW.Dispose();
        if (mAssetBundle != null && mAssetBundle.assetBundle != null)
        {
            mAssetBundle.assetBundle.Unload(false);
        }
    }

    /// <summary>
    /// A package.searchers entry: module a.b is Config.DataPath/a/b.lua. Gives the compiled chunk
    /// and its file, or a message naming the file it looked for.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaLoader(IntPtr luaState)
    {
        string name = LuaDLL.lua_tostring(luaState, 1);
        LuaDLL.lua_settop(luaState, 0);
        string path = System.IO.Path.Combine(Config.DataPath, name.Replace('.', '/') + ".lua");
        if (!File.Exists(path))
        {
            LuaDLL.lua_pushstring(luaState, "no file '" + path + "'");
            return 1;
        }
        if (LuaDLL.luaL_loadbuffer(luaState, File.ReadAllBytes(path), "@" + path) != 0)
        {
            LuaDLL.luaL_error(luaState, "error loading module '" + name + "' from file '" + path + "':\n\t" + LuaDLL.lua_tostring(luaState, -1));
        }
        LuaDLL.lua_pushstring(luaState, path);
        return 2;
    }
}
