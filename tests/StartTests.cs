/*
 * Tests a Lua-hosting player by running scripts through the Run helper and checking the captured
 * text output. They check that a loading screen is drawn before main.lua runs, that script errors
 * reach ErrorLog while frames continue, that pcall catches both Lua errors and C# exceptions, and
 * that require resolves dotted module names to files under a folder.
 */
using System;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsLoadingScreenThenRunsMainLua()
    {
        string output = Run.Script(null, 3, folder: System.IO.Path.Combine(Run.PlayerDir, "lua"));
        int logo = output.IndexOf("GUI.DrawTexture (540, 310, 200, 100) logo");
        int label = output.IndexOf("GUI.Label (0, 690, 1280, 0) 正在进入场景");
        int update = output.IndexOf("frame time 0.0333");
        int scriptLabel = output.IndexOf("GUI.Label (10, 10, 300, 30) hello from main.lua");
        // Comparing IndexOf positions makes the check fail if any line is missing (-1) or out of
        // order; the output becomes the failure message.
        Assert.True(logo >= 0 && label > logo && update > label && scriptLabel > update, output);
        Assert.DoesNotContain("Exception", output);
        // A second run with 0 as the count must also produce no exception text.
        Assert.DoesNotContain("Exception", Run.Script(null, 0, folder: System.IO.Path.Combine(Run.PlayerDir, "lua")));
    }

    [Fact]
    public void UpdateErrorReachesErrorLogNextFrameAndFramesGoOn()
    {
        // The script errors only on the first Update call, so n still reaches 2 and 3 on later
        // calls.
        string output = Run.Script("local n = 0\nfunction Update() n = n + 1 if n == 1 then error('boom') end CsPrint('update ' .. n) end", 4);
        Assert.Contains("ErrorLog: ", output);
        Assert.Contains("main.lua:4: boom\nstack traceback:", output);
        // The error report must come before the second update's print.
        Assert.True(output.IndexOf("ErrorLog") < output.IndexOf("update 2"), output);
        Assert.Contains("update 3", output);

        string folder = Run.NewFolder();
        System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "bad.lua"), "local x = = 1");
        // main.lua itself fails to parse here, not just a module.
        System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "main.lua"), "local x = = 1");
        output = Run.Script(null, 3, folder: folder);
        Assert.Contains(System.IO.Path.Combine(folder, "main.lua") + ":1: unexpected symbol near '='", output);
        // Only text after the syntax error is searched, so the loading label must not appear after
        // it.
        Assert.DoesNotContain("正在进入场景", output.Substring(output.IndexOf("unexpected symbol")));
        Assert.DoesNotContain("Exception", output);
        // main.lua now defines its own ErrorLog and requires the broken module, so the parse
        // failure arrives as a module load error.
        System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "main.lua"), "function ErrorLog(t) CsPrint('ErrorLog: ' .. t) end\nrequire 'bad'");
        output = Run.Script(null, 3, folder: folder);
        Assert.Contains("ErrorLog: error loading module 'bad'", output);
    }

    [Fact]
    public void LuaErrorsAndExceptionsFromCSharpAreCaughtByPcall()
    {
        // Three failing calls: a bad argument list, a substring start past the end of 'abc', and a
        // number given where a function is expected.
        string output = Run.Script(@"
            local ok, e = pcall(HHByteArray.New)
            CsPrint(tostring(ok) .. ' ' .. e)
            ok, e = pcall(CsStringSub, 'abc', 5, 9)
            CsPrint(tostring(ok) .. ' ' .. e)
            CsPrint(select(2, pcall(DelegateFactory.Action, 5)))");
        Assert.Contains("false invalid arguments to method: HHByteArray.New", output);
        Assert.Contains("false System.ArgumentOutOfRangeException", output);
        Assert.Contains("(function expected, got number)", output);
    }

    [Fact]
    public void LoaderFindsModulesUnderDataPathAndNamesTheMissingFile()
    {
        string folder = Run.NewFolder();
        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "a"));
        // The dotted name a.b is found as a/b.lua under the folder.
        System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "a", "b.lua"), "return 'module a.b'");
        System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "main.lua"), @"GUI = {}
            CsPrint(require('a.b'))
            CsPrint(select(2, pcall(require, 'no.such')))");
        string output = Run.Script(null, 2, folder: folder);
        Assert.Contains("module a.b", output);
        // The error names the path tried: the folder plus the dotted name with dots turned into
        // slashes.
        Assert.Contains("no file '" + System.IO.Path.Combine(folder, "no/such.lua") + "'", output);
    }
}
