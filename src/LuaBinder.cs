using System;

/// <summary>
/// Registers every wrapped class into a Lua state.
/// </summary>
public static class LuaBinder
{
    public static void Bind(IntPtr L)
    {
        BaseManagerWrap.Register(L);
        BulletListWrap.Register(L);
        ConfigWrap.Register(L);
        DelegateFactoryWrap.Register(L);
        EventTypeWrap.Register(L);
        GUISkinWrap.Register(L);
        GUIStyleStateWrap.Register(L);
        HHByteArrayWrap.Register(L);
        HHLoaderWrap.Register(L);
        HHPhysicsWrap.Register(L);
        HHSocketWrap.Register(L);
        HpBarWrap.Register(L);
        PathFindManagerWrap.Register(L);
        SeagullListWrap.Register(L);
        System_IO_FileModeWrap.Register(L);
        System_IO_DirectoryInfoWrap.Register(L);
        TextEditorWrap.Register(L);
        TextClippingWrap.Register(L);
    }
}
