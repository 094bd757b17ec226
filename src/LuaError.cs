/// <summary>
/// A Lua error waiting to be handed to the script's ErrorLog: its message and the Lua traceback.
/// </summary>
public class LuaError
{
    public string error;
    public string traceBack;
}
