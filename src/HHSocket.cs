/*
 * Wraps a TCP socket whose connect result, failures and incoming messages all go to one Lua
 * callback, with static entry points Lua can call to send, poll and check the connection. Connect
 * starts an asynchronous connect plus a timer, and both of them only record state in IsConnecting
 * and ConnectError. Update must be polled: it turns that state into Lua events and reads each
 * message as a 4-byte header holding a masked length, then the body, possibly across several
 * polls. Sending and receiving each mask with key XOR a table entry picked by their own counter,
 * which advances once per message.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Timers;
using System.Threading;
using LuaInterface;

public class HHSocket
{
    private Socket mSocket;
    /// <summary>
    /// Body bytes still to read for the current message; 0 means the next read starts with a
    /// header.
    /// </summary>
    private int mMsgLength = 0;

    //连接变量
    public bool IsConnecting=false;
    /// <summary>
    /// Set on the connect-callback or timer thread, then reported and cleared by the next Update.
    /// </summary>
    public string ConnectError=null;

    private const int MaxLength = 30720;
    private const int HEAD_LEN = 4;
    /// <summary>
    /// Holds one header; only bytes 2 and 3, the masked total length, are used.
    /// </summary>
    private byte[] bytes = new byte[HEAD_LEN];

    public HHByteArray mMsg = new HHByteArray( MaxLength );
    public ushort key = 0;
    /// <summary>
    /// Index into uppercrctab for the next outgoing message, kept below 64, the table's entry
    /// count.
    /// </summary>
    public ushort sendIndex = 0;
    public ushort reciveindex = 0 ;
    public ushort[] uppercrctab = {0x0029,0x4823,0x18BE,0x6784,0x4AE1,0x3D6C,0x2CD6,0x72AE,
0x6952,0x5F90,0x1649,0x6DF1,0x5AF1,0x41BB,0x26E9,0x01EB,
0x0BB3,0x2EA6,0x12DB,0x153C,0x7E87,0x390C,0x0F3E,0x0099,
0x0124,0x305E,0x440D,0x491C,0x4D06,0x4DB7,0x1547,0x54DE,
0x39B3,0x2D12,0x074D,0x4DC8,0x6443,0x66BB,0x428B,0x26A6,
0x701F,0x5D03,0x7A5A,0x767D,0x4509,0x1238,0x3B25,0x1E1F,
0x6E5D,0x1AD4,0x63CB,0x6BFC,0x7F96,0x7FF5,0x4E45,0x323B,
0x2213,0x260D,0x6B89,0x030A,0x301C,0x0BDB,0x56AE,0x0732};

    private LuaFunction mLuaFunc = null;

    public HHSocket()
    {
        mLuaFunc = LuaManager.GetFunction("AppearEvent");
        
        mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        //固定检查本地是否支持IPv6
        IPAddress[] ipv6s;
        try
        {
            // Only the family of the first resolved address matters; an IPv6 answer selects an
            // IPv6 socket.
            ipv6s = Dns.GetHostAddresses(Config.NetworkCheckHost);
        }
        catch (SocketException)
        {
            // Offline or unresolved: no answer, so the socket is IPv4.
            ipv6s = new IPAddress[0];
        }
        // The socket made above is closed before either branch replaces it.
        mSocket.Close();

        //检查是否是IPv6网络
        if(ipv6s.Length > 0 && ipv6s[0].AddressFamily == AddressFamily.InterNetworkV6){
            UnityEngine.Debug.Log("Connect InterNetworkV6");
            mSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
        }else{
            UnityEngine.Debug.Log("Connect InterNetwork");
            mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }
    }

    public void Reset()
    {
        key         = 0;
        sendIndex   = 0;
        reciveindex = 0;
    }
    
    public bool Connected
    {
        get
        {
            return mSocket.Connected;
        }
    }

    public void Close()
    {
        mSocket.Close();
    }

    public void Connect(string ip, int port, int connectTime)
    {
        Reset();

        try
        {
            IsConnecting = true;
            mSocket.BeginConnect(ip, port, ConnectCallback, mSocket);
			
            // Runs on a timer thread after connectTime milliseconds and does nothing if the
            // connect already succeeded or failed; otherwise it records a timeout for Update to
            // report.
            Action act = () =>{
                if(mSocket.Connected || !IsConnecting){
                    return;
                }
                ConnectError = "Socket Connect Error: Timeout!";
                IsConnecting = false;

                mSocket.Close();
            };
			
            SetTimeout(connectTime, act);
        }
        catch (System.Exception ex)
        {
            // Only a synchronous throw from BeginConnect reports failure at once; timeouts and
            // asynchronous failures go through ConnectError.
            UnityEngine.Debug.Log("Socket Connect Error:" + ex.ToString());
            LuaManager.CallFunction(mLuaFunc, this, LuaEventType.ConnectFailure);
        }
    }

    public static void SetTimeout(double interval, Action action)
    {
        // The interval is in milliseconds, and disabling the timer inside Elapsed makes the action
        // run once.
        System.Timers.Timer aTimer=new System.Timers.Timer(interval);
        aTimer.Elapsed+=new ElapsedEventHandler(
                (object sender, ElapsedEventArgs e)=>{ 
            aTimer.Enabled=false; 
            action.Invoke();
        });
        aTimer.Enabled=true;
    }

    public void ConnectCallback(IAsyncResult asyncresult)
    {
        Socket tmpSocket = asyncresult.AsyncState as Socket;
        if (tmpSocket.Connected) {
            UnityEngine.Debug.Log("Socket Connect Success!");
            mSocket.EndConnect(asyncresult);
        } else {
            if (IsConnecting) {
                // Failure is only recorded here; the Lua event is raised later by Update on the
                // polling thread.
                ConnectError = "Socket Connect Error: Failure!";
                IsConnecting = false;
            }
        }
    }

    public void SendData(HHByteArray byteArr)
    {
        if (!mSocket.Connected)
        {
            return;
        }

        try
        {
            // All three values are XORed with the same mask, key ^ uppercrctab[sendIndex], then
            // joined back in reverse order: type, index, state.
            short state = (short)(key ^ uppercrctab[sendIndex] ^ byteArr.ReadShort());
            short index = (short)(key ^ uppercrctab[sendIndex] ^ byteArr.ReadShort());
            short type = (short)(key ^ uppercrctab[sendIndex] ^ byteArr.ReadShort());
            //pack
            byteArr.JoinShort(type);
            byteArr.JoinShort(index);
			byteArr.JoinShort(state);

            sendIndex++;
            // For example, 63 becomes 64 and wraps to 0.
            sendIndex = (ushort)(sendIndex % 64);
            if (mSocket.Send(byteArr.mByte, byteArr.offset, byteArr.length, SocketFlags.None)==0)
            {
                LuaManager.CallFunction(mLuaFunc, this, LuaEventType.Disconnect, "send 0 data!");
            }
        }
        catch (Exception e)
        {
            LuaManager.CallFunction(mLuaFunc, this, LuaEventType.Disconnect, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int LuaSendData(IntPtr luaState)
    {
        // Lua argument 1 is the socket and argument 2 the byte array; both are popped, and
        // returning 0 gives Lua no results.
        HHSocket tempThis = (HHSocket)LuaState.tonetobject(luaState, 1);
        HHByteArray tempByteArr = (HHByteArray)LuaState.tonetobject(luaState, 2);

        LuaDLL.lua_pop(luaState, 2);

        tempThis.SendData(tempByteArr);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int LuaUpdate(IntPtr luaState)
    {
        HHSocket tempThis = (HHSocket)LuaState.tonetobject(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);

        tempThis.Update();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int LuaSocketConnected(IntPtr luaState)
    {
        HHSocket tempThis = (HHSocket)LuaState.tonetobject(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);
        LuaDLL.lua_pushboolean(luaState, tempThis.mSocket.Connected);
        return 1;
    }

    public void Update()
    {
        if (ConnectError != null)
        {
            LuaManager.CallFunction(mLuaFunc, this, LuaEventType.ConnectFailure);
            ConnectError = null;
        }

        if (IsConnecting && mSocket.Connected)
        {
            // Clearing IsConnecting makes ConnectSuccess fire only once per connect.
            IsConnecting = false;
            LuaManager.CallFunction(mLuaFunc, this, LuaEventType.ConnectSuccess);
        }

        if (!mSocket.Connected)
        {
            return;
        }
		
        if (mMsgLength > 0)//如果mMsgLength为0没有收到包头
        {
            ReadMsg();
        }
        else if (mSocket.Available > HEAD_LEN && mSocket.Available != 0 )
        {
            mSocket.Receive(bytes, HEAD_LEN, SocketFlags.None);

            mMsgLength = System.BitConverter.ToInt16(bytes, 2);
            // The ushort cast keeps the unmasked total in 0 to 65535; a total of 104 leaves a
            // 100-byte body, while a total below 4 turns negative and is rejected.
            mMsgLength = (ushort)(key ^ uppercrctab[reciveindex] ^ mMsgLength);

            mMsgLength = mMsgLength - HEAD_LEN;
            if(mMsgLength < 0 || mMsgLength > MaxLength)
            {
                LuaManager.CallFunction(mLuaFunc, this, LuaEventType.Disconnect, "receive 30K date!"+mMsgLength);
                mSocket.Close();
                return;
            }
            mMsg.Clear();
            ReadMsg();
        }
    }

    private void ReadMsg()
    {
        if (mSocket.Available == 0)//如果这是一个长包，可能已经读取完毕
        {
            return;
        }

        // Available is capped at short.MaxValue, 32767, before the conversion.
        int avaLen = Convert.ToInt16(Math.Min(mSocket.Available, short.MaxValue));

        int curRecLen = (mMsgLength > avaLen ? avaLen : mMsgLength);    //当前接受长度，是需要长度与可以获取长度的最小值

        // Appends at the buffer's current length, so a body split across several Updates is joined
        // in order.
        mSocket.Receive(mMsg.mByte, mMsg.length, curRecLen, SocketFlags.None);
        mMsg.AddLength(curRecLen);  //添加到buffer
        mMsgLength -= curRecLen;    //减少需要读取的长度信息
        if (mMsgLength == 0)        //如果读取完毕
        {
            // The body's first short is unmasked with the same reciveindex used for its header,
            // before that index advances.
            mMsg.JoinShort((short)(key ^ uppercrctab[reciveindex] ^ mMsg.ReadShort()));
            reciveindex++;
            reciveindex = (ushort)(reciveindex % 64);
            LuaManager.CallFunction(mLuaFunc, this, LuaEventType.ReciveData, mMsg);

            // Each further complete message already buffered is handled by another nested call
            // within the same Update.
            Update();//如果连续发两条消息，第一条消息是长包，并且接受结束时，此处需要响应第二条消息
        }
    }
}
