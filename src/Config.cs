/// <summary>
/// Static settings shared by C# and the scripts (through ConfigWrap). DataPath is the folder the
/// scripts are loaded from.
/// </summary>
public class Config
{
    public static string ResPath = "";
    public static string DataPath = "";
    public static int VersionCode = 0;
    public static string VersionName = "";
    public static string Version = "";
    public static string BaseVersion = "";
    public static string ResUrl = "";
    public static string platform = "";

    /// <summary>The host HHSocket looks up to learn whether the network is IPv6.</summary>
    public static string NetworkCheckHost = "baidu.com";
}
