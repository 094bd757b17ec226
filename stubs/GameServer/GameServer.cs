// Stand-in for the game server: listens on 127.0.0.1 and answers each client message with the same
// message, in the socket framing of HHSocket. A client message is [state][length][type][body], its
// three shorts XOR key ^ uppercrctab[i] (i counting the client's messages modulo 64, the length
// counting the 4-byte header); a reply has its length field and its body's first short XOR
// key ^ uppercrctab[j] (j counting this server's replies modulo 64).
// Run: dotnet run --project stubs/GameServer -- <port> [key]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer
{
    static readonly ushort[] uppercrctab = {0x0029,0x4823,0x18BE,0x6784,0x4AE1,0x3D6C,0x2CD6,0x72AE,
0x6952,0x5F90,0x1649,0x6DF1,0x5AF1,0x41BB,0x26E9,0x01EB,
0x0BB3,0x2EA6,0x12DB,0x153C,0x7E87,0x390C,0x0F3E,0x0099,
0x0124,0x305E,0x440D,0x491C,0x4D06,0x4DB7,0x1547,0x54DE,
0x39B3,0x2D12,0x074D,0x4DC8,0x6443,0x66BB,0x428B,0x26A6,
0x701F,0x5D03,0x7A5A,0x767D,0x4509,0x1238,0x3B25,0x1E1F,
0x6E5D,0x1AD4,0x63CB,0x6BFC,0x7F96,0x7FF5,0x4E45,0x323B,
0x2213,0x260D,0x6B89,0x030A,0x301C,0x0BDB,0x56AE,0x0732};

    readonly TcpListener listener;
    readonly ushort key;

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    /// <summary>Starts listening (port 0 takes a free one) and serves clients on a background thread.</summary>
    public GameServer(int port, ushort key)
    {
        this.key = key;
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public void Stop() { listener.Stop(); }

    void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    static short Short(byte[] b, int i) { return BitConverter.ToInt16(b, i); }
    static void Put(byte[] b, int i, int v) { BitConverter.GetBytes((short)v).CopyTo(b, i); }

    void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            int received = 0, sent = 0;
            byte[] header = new byte[4];
            try
            {
                while (Read(stream, header))
                {
                    int mask = key ^ uppercrctab[received];
                    int state = (short)(Short(header, 0) ^ mask), length = (ushort)(Short(header, 2) ^ mask);
                    byte[] body = new byte[Math.Max(0, length - 4)];
                    if (!Read(stream, body)) break;
                    if (body.Length >= 2) Put(body, 0, Short(body, 0) ^ mask);
                    received = (received + 1) % 64;
                    Console.WriteLine("message state " + state + " length " + length + " type " + (body.Length >= 2 ? Short(body, 0) : 0));

                    int replyMask = key ^ uppercrctab[sent];
                    byte[] reply = new byte[4 + body.Length];
                    Put(reply, 0, state);
                    Put(reply, 2, length ^ replyMask);
                    body.CopyTo(reply, 4);
                    if (body.Length >= 2) Put(reply, 4, Short(body, 0) ^ replyMask);
                    sent = (sent + 1) % 64;
                    stream.Write(reply, 0, reply.Length);
                }
            }
            catch (IOException) { }
        }
    }

    static bool Read(Stream stream, byte[] buffer)
    {
        int done = 0;
        while (done < buffer.Length)
        {
            int n = stream.Read(buffer, done, buffer.Length - done);
            if (n == 0) return false;
            done += n;
        }
        return true;
    }

    public static void Main(string[] args)
    {
        GameServer server = new GameServer(int.Parse(args[0]), args.Length > 1 ? ushort.Parse(args[1]) : (ushort)0);
        Console.WriteLine("game server listening on 127.0.0.1:" + server.Port);
        Thread.Sleep(Timeout.Infinite);
    }
}
