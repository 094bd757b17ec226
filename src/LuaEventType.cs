/// <summary>
/// The kinds of event C# reports to the Lua function AppearEvent.
/// </summary>
public enum LuaEventType
{
    ConnectSuccess,
    ConnectFailure,
    Disconnect,
    ReciveData,
    AssetError,
}
