/*
 * Exercises HHLoader and CsLoad from Lua scripts run through Run.Script. Each test starts loaders
 * with the shared `load` helper, and the `Update` in `Poll` checks every pending loader on each
 * frame. A loader is reported, destroyed and dropped on the frame its isDone turns true, so a
 * result always appears on a frame after the one that started it. The run ends early once the
 * awaited text shows up in the output. Sources covered are a local file, a missing file, a bundle,
 * a loopback HTTP server and resource loads through CsLoad.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

public class LoaderTests
{
    // Polls each loader in Update and prints it on the frame it is done.
    const string Poll = @"
        local function text(asset) return cs_Base:RunFunc('UnityEngine.TextAsset', 'get_text', asset, nil, nil, nil, 'UnityEngine') end
        local pending = {}
        local function load(name, url, bundle) pending[name] = HHLoader.New(url, bundle) CsPrint(name .. ' started ' .. tostring(pending[name].isDone)) end
        local function report(name, l)
            CsPrint(name .. ' done text=' .. l.text .. ' bytes=' .. l.bytes.Length .. ' error=' .. tostring(l.error) ..
                ' main=' .. (l.mainAsset and text(l.mainAsset) or 'nil'))
        end
        function Update()
            for name, l in pairs(pending) do if l.isDone then report(name, l) l:destroy() pending[name] = nil end end
        end
    ";

    /// <summary>
    /// Allows up to 500 frames with a 10 ms sleep before each later frame, roughly five seconds for
    /// file and HTTP loads; `until` ends the run as soon as the marker is printed.
    /// </summary>
    static string Load(string calls, string until)
    {
        return Run.Script(Poll + calls, 500, between: i => Thread.Sleep(10), until: until);
    }

    [Fact]
    public void FileDownloadGivesTextAndBytesOnALaterFrame()
    {
        string file = System.IO.Path.Combine(Run.NewFolder(), "data.txt");
        File.WriteAllText(file, "hello file");
        // "file started false" is printed on the frame New is called, which proves the load is not
        // finished synchronously.
        string output = Load("load('file', 'file://" + file + "', false)", "file done");
        Assert.Contains("file started false", output);
        // bytes=10 is the length of "hello file"; main stays nil because the bundle flag was
        // false.
        Assert.Contains("file done text=hello file bytes=10 error=nil main=nil", output);
    }

    [Fact]
    public void MissingFileGivesAnError()
    {
        string output = Load("load('missing', 'file:///no/such/file.txt', false)", "missing done");
        // A regex, because the error text varies but ends with the file name; text is empty and
        // bytes is 0 on failure.
        Assert.Matches("missing done text= bytes=0 error=.*file.txt", output);
    }

    [Fact]
    public void BundleFlagGivesTheMainAsset()
    {
        string file = System.IO.Path.Combine(Run.NewFolder(), "bundle.bin");
        File.WriteAllText(file, "bundled");
        // A plain path with the bundle flag set; the main asset's text must equal the file's
        // 7-byte content.
        Assert.Contains("bundle done text=bundled bytes=7 error=nil main=bundled", Load("load('bundle', '" + file + "', true)", "bundle done"));
    }

    [Fact]
    public void HttpDownloadGivesTheServedTextAndDestroyStopsOne()
    {
        // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint to build the
        // URL.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        new Thread(() =>
        {
            try
            {
                // Loops until server.Stop makes AcceptTcpClient throw; the catches below end the
                // thread quietly.
                while (true)
                {
                    TcpClient client = server.AcceptTcpClient();
                    new Thread(() =>
                    {
                        // A request line naming /hang gets no reply, so that loader can only
                        // finish through destroy.
                        if (new StreamReader(client.GetStream()).ReadLine().Contains("/hang")) return;
                        // Content-Length 6 matches the six bytes of "served".
                        byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 6\r\nConnection: close\r\n\r\nserved");
                        client.GetStream().Write(reply, 0, reply.Length);
                        client.Close();
                    }) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (System.InvalidOperationException) { }
        }) { IsBackground = true }.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port;
        // Update is wrapped twice. The first wrapper prints the destroyed hang loader's error once
        // it is done. The second prints 'all done', the until marker, only when hang is cleared
        // and pending is empty.
        string output = Load("load('http', '" + url + "/a.txt', false)\n" +
            "local hang = HHLoader.New('" + url + "/hang', false)\n" +
            "hang:destroy()\n" +
            "local update = Update\n" +
            "function Update() update() if hang and hang.isDone then CsPrint('hang stopped ' .. hang.error) hang = nil end end\n" +
            "local update2 = Update\n" +
            "function Update() update2() if not hang and not next(pending) then CsPrint('all done') end end", "all done");
        server.Stop();
        Assert.Contains("http done text=served bytes=6 error=nil main=nil", output);
        // destroy on an unfinished loader still makes it done, with an error string; a nil error
        // would fail the concatenation.
        Assert.Contains("hang stopped", output);
    }

    [Fact]
    public void CsLoadGivesATextureNilOrAnAssetError()
    {
        string output = Run.Script(@"
            function AppearEvent(socket, kind, text) CsPrint('event ' .. tostring(socket) .. ' ' .. tostring(kind) .. ' ' .. text:sub(1, 30)) end
            local logo = CsLoad('Texture/Icon/logo')
            CsPrint('logo ' .. cs_Base:RunFunc('UnityEngine.Texture2D', 'get_width', logo, nil, nil, nil, 'UnityEngine') .. 'x' ..
                cs_Base:RunFunc('UnityEngine.Texture2D', 'get_height', logo, nil, nil, nil, 'UnityEngine'))
            CsUnloadAsset(logo)
            CsPrint('missing ' .. tostring(CsLoad('Texture/Icon/none')))
            CsPrint('style ' .. tostring(CsCreateGUIStyle() ~= nil))
            CsPrint('nil gives ' .. select('#', CsLoad(nil)))");
        Assert.Contains("logo 200x100", output);
        Assert.Contains("missing nil", output);
        Assert.Contains("style true", output);
        // CsLoad(nil) raises an AssetError event with a nil socket and an ArgumentNullException
        // text, and (next assert) returns no values at all.
        Assert.Contains("event nil AssetError \nSystem.ArgumentNullException", output);
        Assert.Contains("nil gives 0", output);
    }
}
