/*
 * Builds delegates backed by Lua functions with DelegateFactory and checks that C# calls reach
 * those functions. The log callback is called through Application.RegisterLogCallback and the
 * comparison through a reflected Invoke. In the shared prelude Made, the log callback appends
 * text/kind to heard, and cmp returns -7 when its first Transform prints with left in it and 7
 * otherwise.
 */
using Xunit;

public class DelegateTests
{
    const string Made = @"
        local heard = {}
        local log = DelegateFactory.Application_LogCallback(function(text, stack, kind) heard[#heard + 1] = text .. '/' .. tostring(kind) end)
        cs_Base:RunStaticFunc('UnityEngine.Application', 'RegisterLogCallback', {log}, nil, nil, 'UnityEngine')
        local cmp = DelegateFactory.Comparison_Transform(function(a, b) return tostring(a):find('left') and -7 or 7 end)
        local function transform(name)
            local go = cs_Base:InitClass('UnityEngine.GameObject', {name}, nil, nil, 'UnityEngine')
            return cs_Base:RunFunc('UnityEngine.GameObject', 'get_transform', go, nil, nil, nil, 'UnityEngine')
        end
        local left, right = transform('left'), transform('right')
        local function compare(a, b)
            return cs_Base:RunFunc('System.Comparison`1[[UnityEngine.Transform, UnityEngine]]', 'Invoke', cmp, {a, b}, nil, nil, nil)
        end
    ";

    [Fact]
    public void DelegateWithoutResultCallsTheLuaFunction()
    {
        string output = Run.Script(Made + @"
            CsPrint('first line')
            CsPrint('heard ' .. table.concat(heard, ';'))");
        // The script's own CsPrint reaches the callback as a Log entry.
        Assert.Contains("heard first line/Log", output);
    }

    [Fact]
    public void DelegatesWithResultsGiveTheLuaFunctionsResult()
    {
        string output = Run.Script(Made + @"
            CsPrint('compare ' .. compare(left, right) .. ' ' .. compare(right, left))
            local filter = DelegateFactory.System_Reflection_TypeFilter(function(t, criteria) return tostring(t) == 'System.ICloneable' end)
            local found = cs_Base:RunFunc('System.Type', 'FindInterfaces', CsFindType('System.String'), CsInitObjectArr('object', filter, 'object', nil), nil, nil, nil)
            CsPrint('found ' .. found.Length .. ' ' .. tostring(found[0]))");
        Assert.True(output.Contains("compare -7 7"), output);
        // FindInterfaces keeps each of String's interfaces for which the Lua filter returns true,
        // and only ICloneable passes.
        Assert.True(output.Contains("found 1 System.ICloneable"), output);
    }

    [Fact]
    public void ClearedDelegatesDoNothingAndGiveTheDefault()
    {
        string output = Run.Script(Made + @"
            DelegateFactory.Clear()
            CsPrint('after clear')
            CsPrint('heard ' .. #heard .. ' compare ' .. compare(left, right))");
        // After Clear even 'after clear' is not heard, and the comparison returns int's default,
        // 0.
        Assert.Contains("heard 0 compare 0", output);
    }
}
