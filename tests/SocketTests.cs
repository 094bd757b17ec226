/*
 * A Lua client connects HHSocket to a port substituted for PORT and prints every AppearEvent. Once
 * connected, Update sends two framed messages, then keeps pumping the socket with CsSocketUpdate.
 * Tests use an echoing GameServer, a port with no listener, and a raw listener that sends a bad
 * header.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

public class SocketTests
{
    /// <summary>
    /// Each message's length is the UTF body plus 6, the three shorts joined after it: type, length
    /// and 1.
    /// </summary>
    const string Client = @"
        function AppearEvent(sock, kind, msg)
            if tostring(kind) == 'ReciveData' then CsPrint('recv type ' .. msg:ReadShort() .. ' body ' .. msg:ReadUTF())
            else CsPrint('event ' .. tostring(kind) .. ' ' .. tostring(msg)) end
        end
        local s = HHSocket.New()
        s:Connect('127.0.0.1', PORT, 2000)
        local function send(type, text)
            local b = HHByteArray.New(64)
            b:WriteUTF(text)
            local length = b.length + 6
            b:JoinShort(type) b:JoinShort(length) b:JoinShort(1)
            CsSocketSendData(s, b)
        end
        local sent = false
        function Update()
            CsSocketUpdate(s)
            if CsSocketConnected(s) and not sent then sent = true send(10, 'first') send(11, 'second') end
        end";

    static string RunClient(int port, string until, Action setup = null)
    {
        // The same 500-frame, 10 ms scheme as the loader tests; until ends the run early.
        return Run.Script(Client.Replace("PORT", port.ToString()), 500, setup, between: i => Thread.Sleep(10), until: until);
    }

    [Fact]
    public void TwoMessagesGoToTheServerAndComeBack()
    {
        GameServer server = new GameServer(0, 0);
        // Waits for the second reply, so both echoes and the connect event are already in the
        // output.
        string output = RunClient(server.Port, "body second");
        server.Stop();
        Assert.Contains("event ConnectSuccess nil", output);
        Assert.Contains("recv type 10 body first", output);
        Assert.Contains("recv type 11 body second", output);
    }

    [Fact]
    public void NoListenerGivesConnectFailure()
    {
        // Opens and stops a listener to get a port that nothing is listening on.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        // A check host that does not resolve leaves the socket on IPv4.
        string output = RunClient(port, "ConnectFailure", () => Config.NetworkCheckHost = "nohost.invalid");
        Assert.True(output.Contains("event ConnectFailure nil"), output);
    }

    [Fact]
    public void OversizedReplyGivesDisconnect()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        new Thread(() =>
        {
            using (TcpClient c = listener.AcceptTcpClient())
            {
                byte[] reply = new byte[8];
                // Bytes 2 and 3 carry a length field built from 40000 XOR 0x0029. The client must
                // refuse it and report Disconnect.
                BitConverter.GetBytes((ushort)(40000 ^ 0x0029)).CopyTo(reply, 2);
                c.GetStream().Write(reply, 0, reply.Length);
                // Holding the connection open for a second means the Disconnect comes from the
                // client's check, not from the server closing.
                Thread.Sleep(1000);
            }
        }) { IsBackground = true }.Start();
        string output = RunClient(((IPEndPoint)listener.LocalEndpoint).Port, "Disconnect");
        listener.Stop();
        Assert.Contains("event Disconnect receive 30K date!39996", output);
    }
}
