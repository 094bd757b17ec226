/*
 * Runs GUI calls from Lua and checks the lines they print and the values they return, with
 * Event.current and the static GUI state set or read from C#. The control test replays one event
 * per frame index through between. Other tests cover GUISkin, GUIStyleState and TextEditor built
 * from scripts, enum tables, and DirectoryInfo on a folder from Run.NewFolder. The last test
 * follows the web view that HHWebView shows, hides and closes.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GuiTests
{
    [Fact]
    public void DrawingFunctionsPrintTheirCalls()
    {
        string output = Run.Script(@"
            local style, outline = CsCreateGUIStyle(), CsCreateGUIStyle()
            local logo = CsLoad('Texture/Icon/logo')
            function OnGUI()
                GUI.CSDrawTextureFunc_1(1, 2, 3, 4, logo)
                GUI.CSDrawTextureFunc_2(5, 6, 7, 8, logo, 0, 0, 1, 1, 1, 1, 1, 1)
                GUI.CSDrawTextureFunc_3(5, 6, 7, 8, logo, 0, 0, 1, 1, 1, 1, 1, 1, CsCreateColor(1, 0, 0, 1))
                GUI.CSLabelFunc_1(100, 50, 20, 10, 'outlined', style, outline)
                GUI.CSLabelFunc_2(1, 1, 2, 2, 'plain', style)
                GUI.CSBeginGroupFunc(0, 0, 50, 50) GUI.CSEndGroupFunc()
                GUI.CSSetColorFunc(CsCreateColor(0, 1, 0, 1)) GUI.CSSetEnabledFunc(false) GUI.CSFocusControlFunc('name')
                GUI.CSRotateAroundPivot(90, CsGetMousePosition())
            end", 2);
        Assert.Contains("GUI.DrawTexture (1, 2, 3, 4) logo", output);
        Assert.Contains("Graphics.DrawTexture (5, 6, 7, 8) logo from (x:0.00, y:0.00, width:1.00, height:1.00)\n", output);
        Assert.Contains("Graphics.DrawTexture (5, 6, 7, 8) logo from (x:0.00, y:0.00, width:1.00, height:1.00) RGBA(1.000, 0.000, 0.000, 1.000)", output);
        // Exactly two Graphics.DrawTexture lines over the whole run, one from _2 and one from _3.
        Assert.Equal(2, output.Split("Graphics.DrawTexture").Length - 1);
        // CSLabelFunc_1 draws the outline at x+1, x-1, y-1 and y+1 before drawing the text at its
        // own place.
        Assert.Contains("GUI.Label (101, 50, 20, 10) outlined\nGUI.Label (99, 50, 20, 10) outlined\nGUI.Label (100, 49, 20, 10) outlined\nGUI.Label (100, 51, 20, 10) outlined\nGUI.Label (100, 50, 20, 10) outlined", output);
        Assert.Contains("GUI.Label (1, 1, 2, 2) plain", output);
        Assert.Contains("GUI.BeginGroup (0, 0, 50, 50)\nGUI.EndGroup", output);
        // The pivot comes from CsGetMousePosition and prints as a 2-D point.
        Assert.Contains("GUIUtility.RotateAroundPivot 90 (0.0, 0.0)", output);
        // Colour, enabled and focus set from Lua stay on the static GUI after the run, so the test
        // puts them back for later tests.
        Assert.Equal((0f, 1f, false, "name"), (GUI.color.r, GUI.color.g, GUI.enabled, GUI.focused));
        GUI.enabled = true;
        GUI.color = Color.white;
    }

    [Fact]
    public void ControlsGiveBackTheirValues()
    {
        string output = Run.Script(@"
            local style = CsCreateGUIStyle()
            local function once()
                CsPrint('text ' .. GUI.CSTextFieldFunc(0, 0, 10, 10, 'typed', style) .. ' password ' .. GUI.CSPasswordFieldFunc(0, 0, 10, 10, 'secret', '*', style))
                CsPrint('slider ' .. GUI.CSHorizontalSliderFunc(0, 0, 10, 10, 15, 0, 10, style, style) .. ' ' .. GUI.CSHorizontalSliderFunc(0, 0, 10, 10, 4, 0, 10, style, style))
                local pos = GUI.CSBeginScrollViewFunc(0, 0, 100, 100, CsGetMousePosition(), 0, 0, 100, 300) GUI.CSEndScrollViewFunc()
                CsPrint('scroll ' .. tostring(pos) .. ' ' .. table.concat({GUI.CSBeginScrollViewFunc2(0, 0, 100, 100, -5, 250, 0, 0, 150, 300)}, ','))
                CsPrint('size ' .. table.concat({GUI.CSCalcSizeFunc(style, 'abcd\nab')}, ',') .. ' height ' .. GUI.CSCalcHeightFunc(style, 'abcdefghij', 30))
                CsPrint('panels ' .. tostring(GUI.CSAddPanel('bag')) .. ' ' .. tostring(GUI.CSAddPanel('bag')) .. ' ' .. tostring(GUI.CSRemovePanel('bag')) .. ' ' .. tostring(GUI.CSRemovePanel('bag')))
            end
            local n = 0
            function Update()
                n = n + 1
                if n == 1 then once() end
                CsPrint('button ' .. n .. ' ' .. tostring(GUI.CSButtonFunc_1(10, 10, 20, 20, 'ok')) .. ' ' .. tostring(GUI.CSButtonFunc_2(100, 100, 20, 20, 'other', style)))
                CsPrint('input ' .. n .. ' ' .. GUI.CSTextFieldFunc(100, 100, 20, 20, 'ab', style) .. ' ' .. GUI.CSPasswordFieldFunc(100, 100, 20, 20, 'ab', '*', style) .. ' ' .. GUI.CSHorizontalSliderFunc(100, 100, 20, 20, 0, 0, 10, style, style))
            end", 7,
            between: i =>
            {
                // Index 2 is Layout, 4 and 5 are KeyDown, 6 is MouseDown and the rest MouseUp; the
                // asserted button and input lines show frame n seeing the event set for index n.
                Event.current.type = i == 2 ? EventType.Layout : i == 4 || i == 5 ? EventType.KeyDown : i == 6 ? EventType.MouseDown : EventType.MouseUp;
                // The mouse is at 15,15 for index 3, inside the first button, and at 115,105 for
                // index 6, on the slider at 100..120. Otherwise it is at 105,105, over the second
                // controls.
                Event.current.mousePosition = i == 3 ? new Vector2(15, 15) : i == 6 ? new Vector2(115, 105) : new Vector2(105, 105);
                // Index 4 types c, and every other frame carries a backspace, which takes effect
                // at the KeyDown of index 5.
                Event.current.character = i == 4 ? 'c' : '\b';
            });
        Assert.Contains("text typed password secret", output);
        // Six stars for the six letters of 'secret'.
        Assert.Contains("GUI.PasswordField (0, 0, 10, 10) ******", output);
        // 15 is clamped to the slider's top of 10, while 4 is inside 0..10 and kept.
        Assert.Contains("slider 10 4", output);
        // The second scroll view clamps -5 to 0, and 250 to 200, the 300-high content less the
        // 100-high view.
        Assert.Contains("scroll (0.0, 0.0) 0,200", output);
        // The numbers fit 6 pixels a character and 12 a line: 'abcd\nab' is four characters by two
        // lines, 24 by 24, and ten characters in 30 pixels wrap into two lines, 24 high.
        Assert.Contains("size 24,24 height 24", output);
        // Adding a panel name twice gives true then false, and removing it twice does the same.
        Assert.Contains("panels true false true false", output);
        Assert.Contains("button 1 false true", output);
        Assert.Contains("button 2 false false", output);
        // Index 3's MouseUp at 15,15 is inside the first button only, so it reports a click; the
        // Layout frame before it reports none.
        Assert.Contains("button 3 true false", output);
        Assert.Contains("input 3 ab ab 0", output);
        Assert.Contains("GUI.PasswordField (100, 100, 20, 20) ***\n", output);
        // Each frame passes 'ab' afresh, so edits do not build up: KeyDown c gives abc, shown
        // masked as three stars, and the next KeyDown backspace gives a.
        Assert.Contains("input 4 abc abc 0", output);
        Assert.Contains("input 5 a a 0", output);
        // MouseDown at x 115 is 15 of the slider's 20 pixels across, so the range 0..10 gives 7.5.
        Assert.Contains("input 6 ab ab 7.5", output);
    }

    [Fact]
    public void SkinStyleStateAndTextEditorFromScripts()
    {
        string output = Run.Script(@"
            local skin = UnityEngine.GUISkin.New()
            local style = CsCreateGUIStyle()
            skin.button = style
            skin.customStyles = {style}
            CsPrint('skin ' .. tostring(skin.button == style) .. ' ' .. tostring(skin:GetStyle('label') == skin.label) .. ' ' .. tostring(skin:FindStyle('nothing')) .. ' ' .. skin.customStyles.Length)
            local count = 0 for s in skin:GetEnumerator() do count = count + 1 end
            CsPrint('styles ' .. count)
            local state = UnityEngine.GUIStyleState.New()
            state.textColor = CsCreateColor(0, 0, 1, 1)
            state.background = CsLoad('Texture/Icon/logo')
            CsPrint('state ' .. tostring(state.textColor) .. ' ' .. tostring(state.background))
            local editor = UnityEngine.TextEditor.New()
            editor.content = cs_Base:InitClass('UnityEngine.GUIContent', {'hello'}, nil, nil, 'UnityEngine')
            editor:SelectAll()
            CsPrint('editor ' .. tostring(editor.hasSelection) .. ' ' .. editor.SelectedText)
            editor:MoveTextEnd() editor:Insert(33) editor:MoveLeft() editor:Backspace()
            CsPrint('edited ' .. editor.pos .. ' ' .. cs_Base:RunFunc('UnityEngine.GUIContent', 'get_text', editor.content, nil, nil, nil, 'UnityEngine'))
            CsPrint('bad new ' .. select(2, pcall(UnityEngine.GUISkin.New, 1)))");
        Assert.Contains("skin true true nil 1", output);
        Assert.Contains("styles 21", output);
        Assert.Contains("state RGBA(0.000, 0.000, 1.000, 1.000) logo (UnityEngine.Texture2D)", output);
        // SelectAll selects all of hello. MoveTextEnd then Insert(33) adds '!' (hello!, pos 6),
        // and MoveLeft with no selection steps to 5. Backspace then removes the o before it,
        // leaving hell! with pos 4.
        Assert.Contains("editor true hello", output);
        Assert.Contains("edited 4 hell!", output);
        // GUISkin.New with an argument fails with the bridge's invalid arguments message, read as
        // pcall's second result.
        Assert.Contains("bad new invalid arguments to method: GUISkin.New", output);
    }

    [Fact]
    public void EnumTables()
    {
        string output = Run.Script(@"
            CsPrint('enums ' .. tostring(UnityEngine.EventType.Repaint) .. ' ' .. tostring(UnityEngine.EventType.IntToEnum(1)) .. ' ' ..
                tostring(UnityEngine.EventType.mouseUp == UnityEngine.EventType.MouseUp) .. ' ' .. tostring(System.IO.FileMode.Append) .. ' ' ..
                tostring(System.IO.FileMode.IntToEnum(2)) .. ' ' .. tostring(UnityEngine.TextClipping.Clip))");
        // IntToEnum maps a number to its enum member, 1 to MouseUp and FileMode 2 to Create, and
        // the lower-case mouseUp entry equals MouseUp.
        Assert.Contains("enums Repaint MouseUp true Append Create Clip", output);
    }

    [Fact]
    public void DirectoryInfoOnAFolder()
    {
        // A fresh folder holding one subfolder, sub, and one file, a.txt.
        string folder = Run.NewFolder();
        Directory.CreateDirectory(System.IO.Path.Combine(folder, "sub"));
        File.WriteAllText(System.IO.Path.Combine(folder, "a.txt"), "a");
        string output = Run.Script(@"
            local d = System.IO.DirectoryInfo.New('" + folder + @"')
            CsPrint('dir ' .. tostring(d.Exists) .. ' ' .. d.Name .. ' ' .. tostring(d.Parent) .. ' ' .. d:GetDirectories().Length .. ' ' .. tostring(d:GetFiles()[0]))
            local made = d:CreateSubdirectory('made')
            made:MoveTo('" + folder + @"/moved')
            CsPrint('moved ' .. tostring(made) .. ' ' .. d:GetDirectories().Length)
            System.IO.DirectoryInfo.New('" + folder + @"/sub'):Delete()
            CsPrint('left ' .. d:GetDirectories().Length .. ' ' .. tostring(d))");
        Assert.Contains("dir true " + System.IO.Path.GetFileName(folder) + " " + System.IO.Path.GetDirectoryName(folder) + " 1 " + System.IO.Path.Combine(folder, "a.txt"), output);
        // made prints its new path after MoveTo, and the folder now holds sub and moved.
        Assert.Contains("moved " + folder + "/moved 2", output);
        // Deleting sub leaves only moved, and the DirectoryInfo prints as its folder path.
        Assert.Contains("left 1 " + folder, output);
    }

    /// <summary>
    /// Returns the last UniWebView in the array FindObjectsOfType gives, or null when there is
    /// none.
    /// </summary>
    static UniWebView LastView()
    {
        UnityEngine.Object[] all = UnityEngine.Object.FindObjectsOfType(typeof(UniWebView));
        return all.Length > 0 ? (UniWebView)all[all.Length - 1] : null;
    }

    [Fact]
    public void WebViewShowsHidesClosesOnAMessageOrTheBackKeyAndReportsAFailedLoad()
    {
        UniWebView first = null, second = null, third = null, fourth = null;
        bool firstShown = false, firstHidden = false, secondShown = false, secondClosed = false;
        int views = 0;
        // metadata.txt in the player folder serves as a local page to load.
        string page = System.IO.Path.Combine(Run.PlayerDir, "metadata.txt");
        string output = Run.Script(@"
            local asArgs = {'System.Convert', 'ToString', 'System.Convert', 'ToInt32', 'System.Convert', 'ToInt32', 'System.Convert', 'ToInt32', 'System.Convert', 'ToInt32'}
            local n = 0
            function Update()
                n = n + 1
                if n == 1 then cs_Base:RunStaticFunc('HHWebView', 'ShowWeb', {'" + page + @"', 1, 2, 3, 4}, asArgs, nil, nil) end
                if n == 3 then cs_Base:RunStaticFunc('HHWebView', 'HideWeb', {}, nil, nil, nil) end
                if n == 4 then cs_Base:RunStaticFunc('HHWebView', 'ShowWeb', {'uniwebview://close?from=page', 0, 0, 0, 0}, asArgs, nil, nil) end
                if n == 6 then CsPrint('loaded') end
                if n == 6 or n == 7 then cs_Base:RunStaticFunc('HHWebView', 'ShowWeb', {'http://127.0.0.1:1/page', 0, 0, 0, 0}, asArgs, nil, nil) end
            end", 10,
            between: i =>
            {
                // Index 2 reads the view shown by frame 1, and index 4 checks that frame 3's
                // HideWeb hid it.
                if (i == 2) { first = LastView(); firstShown = first.shown; }
                if (i == 4) firstHidden = !first.shown;
                if (i == 5) { second = LastView(); secondShown = second.shown; }
                if (i == 6) secondClosed = !second.shown;
                // third is the view from frame 6's show and fourth the one from frame 7; Escape is
                // held for frame 8 and released before frame 9's count.
                if (i == 7) third = LastView();
                if (i == 8) { fourth = LastView(); Input.keysDown.Add(KeyCode.Escape); }
                if (i == 9) { Input.keysDown.Clear(); views = UnityEngine.Object.FindObjectsOfType(typeof(UniWebView)).Length; }
            });
        Assert.True(firstShown && firstHidden && secondShown && secondClosed);
        Assert.NotSame(first, second);
        // The four ints after the URL become the top, left, bottom and right insets, in that
        // order.
        Assert.Equal((page, 1, 2, 3, 4), (first.url, first.insets.top, first.insets.left, first.insets.bottom, first.insets.right));
        Assert.Contains("uniwebview://close?from=page", output);
        // The connection-refused failure from port 1 is printed only after 'loaded', so it comes
        // from frame 6 on, and it never produces an ErrorLog line.
        Assert.DoesNotContain("Something wrong", output.Substring(0, output.IndexOf("loaded")));
        Assert.Contains("Something wrong in webview loading: Connection refused", output);
        // Each show destroys the view left by the one before, so one view is left after four shows.
        Assert.True(third == null && !fourth.shown && views == 1);
        Assert.DoesNotContain("ErrorLog", output);
    }
}
