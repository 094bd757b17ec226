/*
 * Drives the Lua bridge functions from scripts and checks both what the scripts print and the C#
 * objects they change. Each test hands Lua source to Run.Script with a frame count. It can also
 * pass a setup that builds C# objects first and a between callback that gets the frame index, then
 * asserts on the returned text. Lib prepends Lua helpers built on the cs_Base reflection calls,
 * and Scene keeps its objects in static fields so assertions reach the same objects the script
 * found by name. Config and Input are static, so values set from either side stay visible to the
 * other.
 */
using UnityEngine;
using Xunit;

public class BaseManagerTests
{
    /// <summary>
    /// Lua prelude for the scene and sound tests: find calls GameObject.Find through RunStaticFunc,
    /// new builds a UnityEngine class with no converters, and type resolves a short UnityEngine
    /// type name. Declaring a local named type hides Lua's built-in type function for the rest of
    /// the script.
    /// </summary>
    const string Lib = @"
        local function find(name) return cs_Base:RunStaticFunc('UnityEngine.GameObject', 'Find', {name}, nil, nil, 'UnityEngine') end
        local function new(class, args) return cs_Base:InitClass(class, args, nil, nil, 'UnityEngine') end
        local function type(name) return CsFindType('UnityEngine.' .. name) end
    ";

    /// <summary>
    /// Filled by Scene and read by the assertions after the run; other is also read from the
    /// between callback.
    /// </summary>
    static GameObject root, child, grand, other;

    /// <summary>
    /// Builds Root &gt; Child &gt; Grand, with an Animation and a UILabel on Grand and a Renderer
    /// on Root, plus a loose Other and a Main Camera ten units back on z.
    /// </summary>
    static void Scene()
    {
        root = new GameObject("Root");
        child = new GameObject("Child");
        child.transform.parent = root.transform;
        grand = new GameObject("Grand");
        grand.transform.parent = child.transform;
        grand.AddComponent<Animation>();
        grand.AddComponent<UILabel>();
        root.AddComponent<Renderer>();
        other = new GameObject("Other");
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>
    /// Compares by distance under 1e-3 so float rounding from moves, scaling and reparenting does
    /// not fail the check; the message shows both vectors.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3, "expected " + expected + " got " + actual);
    }

    [Fact]
    public void SceneObjectFunctions()
    {
        // Set at between index 2 to the first child of Other's transform, where
        // CsInstantiateInParent puts its copy.
        GameObject placed = null;
        string output = Run.Script(Lib + @"
            local root, other = find('Root'), find('Other')
            local t = CsGetComponent(root, type('Transform'))
            CsPrint('child ' .. tostring(CsFindChild(t, 'Child')) .. ' path ' .. tostring(CsFindChild(t, 'Child/Grand')) .. ' none ' .. select('#', CsFindChild(t, 'None')))
            CsPrint('in children ' .. tostring(CsGetComponentInChildren(root, type('Animation'))) .. ' none ' .. select('#', CsGetComponent(root, type('Animation'))))
            local all = CsGetComponentsInChildren(root, type('Transform'))
            CsPrint('all ' .. #all .. ' ' .. tostring(all[1]) .. ' ' .. tostring(all[3]))
            CsSetName(other, 'Renamed') CsPrint('name ' .. CsGetName(other))
            local ot = CsGetComponent(other, type('Transform'))
            CsSetPosition(t, 1, 2, 3) CsSetScale(t, 2, 2, 2) CsSetParent(ot, t) CsRotate(ot, 0, 90, 0)
            local anim = CsGetComponentInChildren(root, type('Animation'))
            CsPrint('play ' .. tostring(CsAnimationPlay(anim, 'run')))
            local label = CsGetComponentInChildren(root, CsFindType('UILabel'))
            CsSet3DText(label, 'over head') CsSet3DTextDepth(label, 4)
            local mat = new('UnityEngine.Material')
            CsSetMainTexture(mat, CsLoad('Texture/Icon/logo'))
            CsSetMaterial(CsGetComponent(root, type('Renderer')), mat)
            local cam = CsGetComponent(find('Main Camera'), type('Camera'))
            CsPrint('screen ' .. table.concat({CsWorldToScreenPoint(cam, 1, 1, 0)}, ','))
            CsPrint('ray ' .. tostring(CsScreenPointToRay(cam, 640, 360)))
            local red = CsCreateColor(1, 0, 0, 1)
            CsPrint('colors ' .. tostring(red) .. ' ' .. tostring(CsSetColor(red, 0, 1, 0, 0.5)) .. ' ' .. tostring(red))
            local clone = CsInstantiate(root)
            CsPrint('clone ' .. CsGetName(clone) .. ' ' .. tostring(CsIsNull(clone)))
            CsDestroy(clone)
            CsPrint('destroyed ' .. tostring(CsIsNull(clone)) .. ' ' .. tostring(CsIsNull(nil)) .. ' ' .. tostring(CsIsNull(root)))
            CsInstantiateInParent(other, CsFindChild(t, 'Child'), ot)
            CsSetActive(root, false)", 3, setup: Scene, between: i => { if (i == 2) placed = other.transform.GetChild(0).gameObject; });
        // The 'none 0' parts use select('#', ...), so a missing child gives no return values at
        // all rather than a nil.
        Assert.Contains("child Child (UnityEngine.Transform) path Grand (UnityEngine.Transform) none 0", output);
        // Same rule for components: CsGetComponent on Root finds no Animation and returns nothing,
        // while the children search reaches Grand's.
        Assert.Contains("in children Grand (UnityEngine.Animation) none 0", output);
        // The result includes Root's own Transform and walks down, so the 1-based Lua array has
        // Root first and Grand third.
        Assert.Contains("all 3 Root (UnityEngine.Transform) Grand (UnityEngine.Transform)", output);
        Assert.Contains("name Renamed", output);
        Assert.Contains("play true", output);
        // Point 1,1,0 lies ten units in front of the camera and lands 72 pixels right of and above
        // 640,360, the screen point whose ray the next assertion expects to run straight along +z.
        Assert.Contains("screen 712,432", output);
        Assert.Contains("ray Origin: (0.0, 0.0, -10.0), Dir: (0.0, 0.0, 1.0)", output);
        // CsSetColor returns green with half alpha while red still prints red, so setting a colour
        // does not alter the value held in red.
        Assert.Contains("colors RGBA(1.000, 0.000, 0.000, 1.000) RGBA(0.000, 1.000, 0.000, 0.500) RGBA(1.000, 0.000, 0.000, 1.000)", output);
        Assert.Contains("clone Root(Clone) false", output);
        // After CsDestroy the clone counts as null, nil also counts as null, and the live Root
        // does not.
        Assert.Contains("destroyed true true false", output);
        Near(new Vector3(1, 2, 3), root.transform.position);
        Near(new Vector3(2, 2, 2), root.transform.localScale);
        // CsSetParent(ot, t) made Root the parent of Other.
        Assert.Equal(root.transform, other.transform.parent);
        // A 90 degree turn about y gives a quaternion y of sin(45°) ≈ 0.7071, checked to three
        // decimals.
        Assert.Equal(0.7071, other.transform.localRotation.y, 3);
        Assert.Equal("run", grand.GetComponent<Animation>().playing);
        Assert.Equal(("over head", 4), (grand.GetComponent<UILabel>().text, grand.GetComponent<UILabel>().depth));
        Assert.Equal("logo", root.GetComponent<Renderer>().material.mainTexture.name);
        Assert.False(root.activeSelf);
        // The copy is of Other, renamed earlier, so it carries Renamed plus the (Clone) suffix;
        // its local position under Other is 1,2,3, where Child sits once Root has moved there.
        Assert.Equal("Renamed(Clone)", placed.name);
        Near(new Vector3(1, 2, 3), placed.transform.localPosition);
    }

    [Fact]
    public void InputFunctions()
    {
        // KeyCode values come from System.Enum.Parse called through RunStaticFunc with the type
        // found by CsFindType.
        string output = Run.Script(@"
            local space = cs_Base:RunStaticFunc('System.Enum', 'Parse', {CsFindType('UnityEngine.KeyCode'), 'Space'}, nil, nil, nil)
            local escape = cs_Base:RunStaticFunc('System.Enum', 'Parse', {CsFindType('UnityEngine.KeyCode'), 'Escape'}, nil, nil, nil)
            CsPrint('mouse ' .. tostring(CsGetMousePosition()) .. ' touches ' .. CsGetTouchCount() .. ' ' .. CsGetTouchs().Length)
            CsPrint('touch ' .. tostring(CsGetTouch(1) ~= nil) .. ' info ' .. table.concat({CsGetTouchInfo(0)}, ','))
            CsPrint('moved ' .. table.concat({CsGetMoveTouchInfo(0)}, ',') .. ' / ' .. table.concat({CsGetMoveTouchInfo(1)}, ','))
            CsPrint('keys ' .. tostring(CsGetKeyDown(space)) .. ' ' .. tostring(CsGetKeyDown(escape)))
            CsPrint('bad touch ' .. tostring(pcall(CsGetTouch, 5)))
            function OnGUI() CsPrint('repaint ' .. tostring(CsCurrentEventEqualsType(UnityEngine.EventType.Repaint))) end", 2,
            setup: () =>
            {
                // Input fields are static, so setup fills them before the script runs.
                Input.mousePosition = new Vector3(3, 4, 0);
                // Touch 0 is Began and touch 1 Moved, so CsGetMoveTouchInfo gives a 0,0 delta for
                // the first and the real 1,-1 delta for the second.
                Input.touches = new[]
                {
                    new Touch { position = new Vector2(1, 2), deltaPosition = new Vector2(5, 6), phase = TouchPhase.Began },
                    new Touch { position = new Vector2(7, 8), deltaPosition = new Vector2(1, -1), phase = TouchPhase.Moved },
                };
                // Only Space is held, so the Escape check gives false.
                Input.keysDown.Add(KeyCode.Space);
            });
        Assert.Contains("mouse (3.0, 4.0, 0.0) touches 2 2", output);
        Assert.Contains("touch true info 1,2,5,6", output);
        Assert.Contains("moved 1,2,0,0 / 7,8,1,-1", output);
        Assert.Contains("keys true false", output);
        // Index 5 is past the two touches; CsGetTouch raises a Lua error, which pcall turns into
        // false, instead of giving nil.
        Assert.Contains("bad touch false", output);
        // A repaint false line directly followed by a repaint true line shows OnGUI saw a
        // non-Repaint event and then a Repaint.
        Assert.Contains("repaint false\nrepaint true", output);
    }

    [Fact]
    public void SoundFunctions()
    {
        // Captured in setup so the assertions check the same sources the script found by name.
        AudioSource loop = null, shot = null;
        AudioListener listener = null;
        Run.Script(Lib + @"
            local clip = new('UnityEngine.AudioClip')
            local loop = CsGetComponent(find('Loop'), type('AudioSource'))
            local shot = CsGetComponent(find('Shot'), type('AudioSource'))
            CsAudioPlayOneShot(shot, clip, 0.5)
            CsAudioPlayLoop(loop, clip, 0.25)
            CsAudioStopLoop(loop)
            CsAudioPlayLoop(shot, clip, 1)
            CsAudioStop(shot)
            CsSetAudioListenerEnabled(CsGetComponent(find('Loop'), type('AudioListener')), false)", 2,
            setup: () =>
            {
                GameObject go = new GameObject("Loop");
                loop = go.AddComponent<AudioSource>();
                listener = go.AddComponent<AudioListener>();
                shot = new GameObject("Shot").AddComponent<AudioSource>();
            });
        // Exactly one one-shot with volume 0.5 is recorded on Shot, even though Shot later also
        // ran PlayLoop and Stop.
        Assert.Equal(0.5f, Assert.Single(shot.oneShots).volume);
        // After CsAudioStopLoop, Loop keeps volume 0.25 and isPlaying true while its clip is null.
        Assert.Equal((null, 0.25f, true), (loop.clip, loop.volume, loop.isPlaying));
        // CsAudioStop ends the loop that CsAudioPlayLoop started on Shot.
        Assert.False(shot.isPlaying);
        Assert.False(listener.enabled);
    }

    [Fact]
    public void ScriptUtilities()
    {
        string output = Run.Script(@"
            CsPrint(nil)
            CsPrint('time ' .. CsGetTime())
            local b = HHByteArray.New(4) b:WriteBytes({7, 8})
            CsPrint('value ' .. CsGetValue(b.mByte, 1))
            CsPrint('stack ' .. select('#', CsCheckStack(1, 'two', nil)) .. ' ' .. table.concat({CsCheckStack(1, 'two')}, ',') .. ' push ' .. select('#', CsPushStack(1, 2)))
            CsPrint('length ' .. CsStringLength('héllo') .. ' ' .. #'héllo' .. ' sub ' .. CsStringSub('abcdef', 1, 3))
            CsPrint('type ' .. tostring(CsFindType('UnityEngine.Vector3')) .. ' ' .. tostring(CsFindType('No.Such')))
            CsPrint('bad sub ' .. tostring(pcall(CsStringSub, 'abc', 2, 5)))", 3);
        // CsPrint(nil) must print nothing, not an empty line.
        Assert.DoesNotContain("\n\n", output);
        Assert.Contains("time 0.0333", output);
        // CsGetValue indexes the byte array from 0, so index 1 is the second written byte, 8.
        Assert.Contains("value 8", output);
        // CsCheckStack returns its arguments as given, so a trailing nil still counts and makes
        // three; CsPushStack(1, 2) returns no values.
        Assert.Contains("stack 3 1,two push 0", output);
        // CsStringLength counts characters while Lua's # counts UTF-8 bytes, é taking two, so 5
        // against 6. CsStringSub takes a 0-based start and a length, so 'abcdef', 1, 3 gives bcd.
        Assert.Contains("length 5 6 sub bcd", output);
        Assert.Contains("type UnityEngine.Vector3 nil", output);
        // Start 2 with length 5 runs past 'abc' and raises a Lua error.
        Assert.Contains("bad sub false", output);
    }

    [Fact]
    public void ReflectionBridge()
    {
        string output = Run.Script(@"
            local toFloat = {'System.Convert', 'ToSingle', 'System.Convert', 'ToSingle', 'System.Convert', 'ToSingle'}
            CsPrint('init ' .. tostring(cs_Base:InitClass('UnityEngine.Vector3', {1, 2, 3}, toFloat, nil, 'UnityEngine')))
            CsPrint('init2 ' .. tostring(CsInitClass(CsFindType('UnityEngine.Vector3'), CsInitObjectArr('float', 4, 'float', 5, 'float', 6, 'int'))))
            CsPrint('static ' .. cs_Base:RunStaticFunc('System.Math', 'Max', {3, 7}, nil, nil, nil))
            CsPrint('method ' .. cs_Base:RunFunc('System.String', 'ToUpper', 'abc', {}, nil, nil, nil))
            CsPrint('find ' .. tostring(cs_Base:FindType('UnityEngine.GameObject', 'UnityEngine')) .. ' ' .. tostring(cs_Base:FindType('Config', nil)))
            local arr = cs_Base:NewObjectArr(2, 'a', 2.5, 'c', nil, nil, nil, nil, nil, nil, nil, nil, nil, nil, nil, nil, nil, nil, nil)
            CsPrint('arr ' .. arr.Length .. ' ' .. arr[0] .. ' ' .. arr[1])
            cs_Base:ConvertArgs(arr, {'System.String', 'Concat', 'System.Convert', 'ToInt32'})
            CsPrint('converted ' .. arr[0] .. ' ' .. arr[1])
            cs_Base:SetFieldOrProperty(CsFindType('Config'), 'VersionName', 'from script', nil)
            CsPrint('config ' .. Config.VersionName)
            CsPrint('unknown ' .. tostring(cs_Base:InitClass('No.Such', nil, nil, nil, nil)))
            cs_Base:RunStaticFunc('System.Math', 'NoSuch', {}, nil, nil, nil)
            cs_Base:SetFieldOrProperty(CsFindType('Config'), 'NoSuch', 1, nil)
            CsPrint('wrong count ' .. tostring(pcall(cs_Base.RunStaticFunc, cs_Base, 'System.Math')))
            CsPrint('went on')");
        Assert.Contains("init (1.0, 2.0, 3.0)", output);
        Assert.Contains("init2 (4.0, 5.0, 6.0)", output);
        Assert.Contains("static 7", output);
        Assert.Contains("method ABC", output);
        Assert.Contains("find UnityEngine.GameObject Config", output);
        Assert.Contains("arr 2 a 2.5", output);
        Assert.Contains("converted a 2", output);
        Assert.Contains("config from script", output);
        // Bridge failures are written with the ErrorLog: prefix and the script carries on; a
        // failed InitClass gives nil.
        Assert.Contains("ErrorLog: InitClass Error:No.Such", output);
        Assert.Contains("unknown nil", output);
        Assert.Contains("ErrorLog: RunStaticFunc Error:System.Math NoSuch", output);
        Assert.Contains("ErrorLog: SetFieldOrProperty Error: field or property does not exist\nConfig NoSuch", output);
        // RunStaticFunc with too few arguments raises an error that pcall catches, and 'went on'
        // shows the script kept running.
        Assert.Contains("wrong count false", output);
        Assert.Contains("went on", output);
    }

    [Fact]
    public void LogErrorDuringAScriptCallReachesErrorLogNextFrame()
    {
        string output = Run.Script(@"
            local n = 0
            function Update()
                n = n + 1
                CsPrint('frame ' .. n)
                if n == 1 then cs_Base:RunStaticFunc('UnityEngine.Debug', 'LogError', {'bad thing'}, nil, nil, 'UnityEngine') end
            end", 4);
        // The logged message must sit between the two frame lines, and the text after it must
        // include the Lua traceback through Update.
        int logged = output.IndexOf("ErrorLog: bad thing");
        Assert.True(logged > output.IndexOf("frame 1") && logged < output.IndexOf("frame 2"), output);
        Assert.Contains("in function 'Update'", output.Substring(logged));
    }

    /// <summary>
    /// These writes change static Config fields, and the values stay set for any later test in the
    /// same process.
    /// </summary>
    [Fact]
    public void ConfigSettingsAreSharedWithCSharp()
    {
        string output = Run.Script(@"
            Config.ResPath = 'res' Config.VersionCode = 12.7 Config.VersionName = '1.2' Config.Version = 'v'
            Config.BaseVersion = 'base' Config.ResUrl = 'http://127.0.0.1/' Config.platform = 'linux'
            CsPrint('read ' .. Config.DataPath:sub(-4) .. ' ' .. Config.VersionCode .. ' ' .. Config.ResPath .. ' ' .. Config.platform)");
        // VersionCode holds whole numbers, so 12.7 set from Lua reads back as 12 on both sides;
        // DataPath is compared by its last four characters.
        Assert.Contains("read " + Config.DataPath.Substring(Config.DataPath.Length - 4) + " 12 res linux", output);
        Assert.Equal((12, "1.2", "v", "base", "http://127.0.0.1/", "res"), (Config.VersionCode, Config.VersionName, Config.Version, Config.BaseVersion, Config.ResUrl, Config.ResPath));
    }
}

