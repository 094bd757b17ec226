// Stand-in for the platform SDK: GetMetaData(key) reads the key=value lines of metadata.txt in the
// current directory; a missing file or key gives null.
using System.IO;

public static class YJManager
{
    public static string GetMetaData(string key)
    {
        if (!File.Exists("metadata.txt")) return null;
        foreach (string line in File.ReadAllLines("metadata.txt"))
        {
            int eq = line.IndexOf('=');
            if (eq > 0 && line.Substring(0, eq).Trim() == key) return line.Substring(eq + 1).Trim();
        }
        return null;
    }
}
