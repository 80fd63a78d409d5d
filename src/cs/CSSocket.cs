/*
 * Runs a TCP client that wraps each outgoing message in a five-byte header and splits the incoming
 * byte stream back into messages. Connect starts an asynchronous connect. Its completion starts a
 * receive loop that rearms itself, and each complete frame is queued through PushQueue from the
 * socket's completion thread. Tick runs on the update thread: it fires the Lua connect callback
 * once per completed connect and hands at most one queued message per call to the listener
 * registered for that command. AddListener keeps at most one listener per command, and
 * RemoveListener drops it.
 */
namespace cs
{
    using System.Net;
    using System.Net.Sockets;
    using System;
    using CString;
    using System.Text;
    using UnityEngine;
    using Logic;
    using LuaInterface;
    using System.Collections;
    using System.Collections.Generic;
    using ProtoBuf;

    /// <summary>
    ///  TCP连接
    /// </summary>
    public class CSSocket : Singleton<CSSocket>, IUpdate
    {
        /// <summary>
        /// Null until Connect and again after Close; every send and tick path checks it before use.
        /// </summary>
        private Socket m_client;
        private List<WebSocketListener> m_listListener = new List<WebSocketListener>();
        /// <summary>
        /// Filled by PushQueue on the completion thread and drained by Tick; each access is made
        /// under a lock on the queue itself.
        /// </summary>
        private Queue<CSNetAck> m_ackqueue = new Queue<CSNetAck>();
        private byte[] m_cmdByte = new byte[4];
        private byte[] m_lengthByte = new byte[4];
        /// <summary>
        /// Outgoing header scratch: two low bytes of the command, then three low bytes of the body
        /// length, in the machine byte order that BitConverter uses.
        /// </summary>
        private byte[] m_headByte = new byte[5];
        /// <summary>
        /// Replaced by a fresh 1024-byte array on each send, so one frame holds the 5-byte header
        /// plus at most 1019 body bytes.
        /// </summary>
        private byte[] m_sendByte = new byte[1024];

        /// <summary>
        /// Receive-side scratch, used only inside OnReceiveComplete: the header bytes are copied in
        /// with the high bytes zeroed so BitConverter.ToInt32 can read them.
        /// </summary>
        private byte[] m_receiveCmd = new byte[4];
        private byte[] m_receiveLenthByte = new byte[4];
        /// <summary>
        /// Set by OnConnectComplete on the completion thread and cleared by Tick just before it
        /// calls the Lua connect callback, so the callback runs on the update thread once per
        /// connect.
        /// </summary>
        private bool m_isConnect ;
        private ENetStatus m_netStatus;
        private string m_strBaseUrl;
        private IPAddress m_ipAddr;
        private IPEndPoint m_ipEnd;
        private SocketAsyncEventArgs m_connectSAEA;
        private SocketAsyncEventArgs m_receiveSAEA;
        private SocketAsyncEventArgs m_sendSAEA;
        private LuaFunction m_onConnect;
        public LuaFunction OnConnectSuccess
        {
            get { return m_onConnect; }
            // Disposes the Lua function held before, then stores the new one, so this property
            // owns whatever function it holds.
            set
            {
                if (m_onConnect != null)
                {
                    m_onConnect.Dispose();
                    m_onConnect = null;
                }
                m_onConnect = value;
            }
        }
        public void InitWebSocket(string a_strBaseUrl)
        {
            m_strBaseUrl = a_strBaseUrl;
        }

        /// <summary>
        /// The socket and endpoint are made only when no client exists, so once a client exists a
        /// different address or port is ignored until Close clears m_client. a_addr must be a
        /// literal IPv4 address: IPAddress.Parse does no name lookup, and a bad string throws and
        /// is logged.
        /// </summary>
        public void Connect(string a_addr, int a_port)
        {
            try
            {
                if (m_client == null)
                {
                    m_client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    m_ipAddr = IPAddress.Parse(a_addr);
                    m_ipEnd = new IPEndPoint(m_ipAddr, a_port);
                }

                // The handler is attached once, when m_connectSAEA is made, so repeated connects
                // without Close raise OnConnectComplete once each.
                if (m_connectSAEA == null)
                {
                    this.m_connectSAEA = new SocketAsyncEventArgs();
                    this.m_connectSAEA.Completed += this.OnConnectComplete;
                }
                this.m_connectSAEA.RemoteEndPoint = this.m_ipEnd;
                // ConnectAsync returns false when it finished synchronously; Completed is then not
                // raised, so the handler is called directly.
                if (!this.m_client.ConnectAsync(this.m_connectSAEA))
                {
                    this.OnConnectComplete(this.m_client, this.m_connectSAEA);
                }
                m_netStatus = ENetStatus.CONNECTED;
            }
            catch (Exception e)
            {
                Logger.Error("socket连接失败" + e.Message.ToString());
            }
        }

        /// <summary>
        /// 发送socket协议消息，数据包格式消息头5bytes+消息数据
        /// </summary>
        /// <param name="cmd">协议</param>
        public void SendLuaMessage(int cmd)
        {
            // Frames the current CSNetData.data under cmd. For example, cmd 258 with a 10-byte
            // body on a little-endian machine gives header bytes 02 01 0A 00 00 followed by the
            // body, 15 bytes in all. Only the low 16 bits of cmd and the low 24 bits of the length
            // are sent.
            if (m_client != null && m_client.Connected)
            {
                string s = Convert.ToBase64String(CSNetData.data);
                try
                {
                    // Each send takes its own event args and buffer, as the previous send may still
                    // be in flight.
                    m_sendSAEA = new SocketAsyncEventArgs();
                    m_sendSAEA.Completed += this.OnSendComplete;
                    m_cmdByte = BitConverter.GetBytes(cmd);
                    m_lengthByte = BitConverter.GetBytes(CSNetData.data.Length);
                    m_headByte[0] = m_cmdByte[0];
                    m_headByte[1] = m_cmdByte[1];
                    m_headByte[2] = m_lengthByte[0];
                    m_headByte[3] = m_lengthByte[1];
                    m_headByte[4] = m_lengthByte[2];
                    m_sendByte = new byte[1024];
                    Buffer.BlockCopy(m_headByte, 0, m_sendByte, 0, m_headByte.Length);
                    // A body longer than 1019 bytes does not fit after the header, so this copy
                    // throws and the catch logs it.
                    Buffer.BlockCopy(CSNetData.data, 0, m_sendByte, m_headByte.Length, CSNetData.data.Length);

                    m_sendSAEA.SetBuffer(m_sendByte, 0, m_headByte.Length + CSNetData.data.Length);
                    if (m_client != null)
                    {
                        // When SendAsync completes synchronously it returns false and Completed is
                        // not raised, so OnSendComplete only sees sends that finish
                        // asynchronously.
                        m_client.SendAsync(m_sendSAEA);
                    }
                    
                }
                catch (Exception e)
                {
                    Logger.Error("发送失败" + e.Message.ToString());
                }
            }
            else
            {
                Logger.Error("连接失败，无法发送数据");
            }
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Close()
        {
            // Nulling the event args makes the next Connect build new ones and attach their
            // handlers again. A receive still pending on the closed socket completes with
            // OperationAborted, which OnReceiveComplete ignores.
            try
            {
                if (this.m_client != null)
                {
                    this.m_client.Close();
                }
                m_netStatus = ENetStatus.CLOSE;
                this.m_client = null;
                this.m_connectSAEA = null;
                this.m_sendSAEA = null;
                this.m_receiveSAEA = null;
            }
            catch (Exception e)
            {
                Logger.Log("socket连接关闭" + e.Message.ToString());
            }
        }
        /// <summary>
        /// Disposes the socket but leaves m_client set.
        /// </summary>
        public void Dispose()
        {
            if (this.m_client != null)
            {
                this.m_client.Dispose();
            }
        }
        /// <summary>
        /// Shutdown throws SocketException when the socket isn't connected; that exception is
        /// swallowed so Close still runs.
        /// </summary>
        public void DisConnect()
        {
            if (this.m_client != null)
            {
                try
                {
                    this.m_client.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException)
                {
                }
                finally
                {
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Takes at most one message off the queue per call, so a burst of N frames is handed out
        /// over N ticks. Only a listener whose cmd is positive is called: its C# action gets the
        /// body bytes first, then its Lua callback gets the whole CSNetAck.
        /// </summary>
        public void Tick(float a_fElapsed)
        {
            if (m_client != null&&m_client.Connected == true)
            {
                if (OnConnectSuccess != null && m_isConnect)
                {
                    m_isConnect = false;
                    OnConnectSuccess.Call();
                }
            }
            CSNetAck ack = null;
            lock (m_ackqueue)
            {
                if (m_ackqueue.Count > 0)
                {
                    ack = m_ackqueue.Dequeue();
                }
            }
            if (ack != null)
            {
                int idx = m_listListener.FindIndex((value) => value.cmd == ack.Cmd);
                if (idx >= 0)
                {
                    WebSocketListener socketListener = m_listListener[idx];
                    if (socketListener.action != null && socketListener.cmd > 0)
                    {
                        socketListener.action(ack.data);
                    }
                    if (socketListener.OnRespondCallBack != null && socketListener.cmd > 0)
                    {
                        Logger.LogEx("common","socket CMD:{0}", ack.Cmd);
                        socketListener.OnRespondCallBack.Call(ack);
                    }
                }
            }
        }
        /// <summary>
        /// Re-adding a command replaces only its C# action; a Lua callback already on that entry is
        /// kept.
        /// </summary>
        public void AddListener(int cmd, Action<byte[]> action)
        {
            var idx = m_listListener.FindIndex((value) => value.cmd == cmd);
            if (idx >= 0)
            {
                m_listListener[idx].cmd = cmd;
                m_listListener[idx].action = action;
            }
            else
            {
                WebSocketListener socketListener = new WebSocketListener();
                socketListener.cmd = cmd;
                socketListener.action = action;
                m_listListener.Add(socketListener);
            }
        }
        /// <summary>
        /// Replacing a command's Lua callback goes through the property, which disposes the
        /// function it held before.
        /// </summary>
        public void AddListener(int cmd, LuaFunction action)
        {
            var idx = m_listListener.FindIndex((value) => value.cmd == cmd);
            if (idx >= 0)
            {
                m_listListener[idx].cmd = cmd;
                m_listListener[idx].OnRespondCallBack = action;
            }
            else
            {
                WebSocketListener socketListener = new WebSocketListener();
                socketListener.cmd = cmd;
                socketListener.OnRespondCallBack = action;
                m_listListener.Add(socketListener);
            }
        }
        /// <summary>
        /// A null action is ignored, so this cannot clear the connect callback.
        /// </summary>
        public void AddConnectListener(LuaFunction action)
        {
            if (action != null)
            {
                OnConnectSuccess = action;
            }
        }
        /// <summary>
        /// The entry is emptied before removal: setting OnRespondCallBack to null disposes its Lua
        /// function, and cmd -1 fails the cmd &gt; 0 checks in Tick.
        /// </summary>
        public void RemoveListener(int cmd)
        {
            var idx = m_listListener.FindIndex((value) => value.cmd == cmd);
            if (idx >= 0)
            {
                m_listListener[idx].cmd = -1;
                m_listListener[idx].action = null;
                m_listListener[idx].OnRespondCallBack = null;
                m_listListener.RemoveAt(idx);
            }
            else {
                Logger.Log("不存在cmd={0}的监听", cmd);
            }
        }

        /// <summary>
        /// Called from the socket receive thread while Tick dequeues on the update thread, so both
        /// lock the queue.
        /// </summary>
        public void PushQueue(int cmd, byte[] data)
        {
            CSNetAck ack = new CSNetAck(cmd);
            ack.data = data;
            lock (m_ackqueue)
            {
                m_ackqueue.Enqueue(ack);
            }
        }
        /// <summary>
        /// On success this starts the receive loop. The receive event args are made once and reused
        /// until Close clears them, so the 1024-byte buffer lives for the whole connection.
        /// </summary>
        public void OnConnectComplete(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError != SocketError.Success)
            {
                Logger.Error("socket连接失败:{0}", e.SocketError.ToString());
                return;
            }
            Socket socket = sender as Socket;
            Logger.LogEx("common", "socket连接服务器:{0}成功", socket.RemoteEndPoint.ToString());
            if (m_receiveSAEA == null)
            {
                byte[] buff = new byte[1024];// 接收数据缓冲区
                m_receiveSAEA = new SocketAsyncEventArgs();

                this.m_receiveSAEA.RemoteEndPoint = this.m_ipEnd;
                this.m_receiveSAEA.SetBuffer(buff, 0, buff.Length);
                this.m_receiveSAEA.Completed += OnReceiveComplete;
            }
            // Same synchronous-completion rule as for connect: a false return means Completed
            // won't fire, so the handler runs here.
            if (!socket.ReceiveAsync(this.m_receiveSAEA))
            {
                OnReceiveComplete(socket, this.m_receiveSAEA);
            }
            m_isConnect = true;
        }

        /// <summary>
        /// The receives are read as a stream: every complete frame is queued in order, and the
        /// bytes of a partial one stay at the start of the buffer for the next receive to follow.
        /// </summary>
        public void OnReceiveComplete(object sender, SocketAsyncEventArgs e)
        {
            // An aborted operation is what happens after Close, so this returns quietly.
            if (e.SocketError == SocketError.OperationAborted)
            {
                return;
            }

            Socket client = sender as Socket;
            if (e.SocketError == SocketError.Success && e.BytesTransferred > 0)
            {
                // Offset is where the bytes kept from the last receive end, so count covers every
                // valid byte from index 0. For example, 3 bytes were kept and 10 arrived: the
                // offset is 3 and count is 13.
                int count = e.Offset + e.BytesTransferred;
                int start = 0;
                while (count - start >= m_headByte.Length)
                {
                    m_receiveCmd[0] = e.Buffer[start];
                    m_receiveCmd[1] = e.Buffer[start + 1];
                    m_receiveCmd[2] = 0;
                    m_receiveCmd[3] = 0;

                    m_receiveLenthByte[0] = e.Buffer[start + 2];
                    m_receiveLenthByte[1] = e.Buffer[start + 3];
                    m_receiveLenthByte[2] = e.Buffer[start + 4];
                    m_receiveLenthByte[3] = 0;
                    int cmd = BitConverter.ToInt32(m_receiveCmd, 0);
                    int length = BitConverter.ToInt32(m_receiveLenthByte, 0);
                    // A frame is taken only when its whole body is already in the buffer.
                    // Otherwise the loop stops and the partial frame waits for more bytes.
                    if (length >= 0 && length <= count - start - m_headByte.Length)
                    {
                        byte[] meesageBodyBuffer = new byte[length];
                        for (int i = 0; i < length; i ++)
                        {
                            // The body starts right after the 5-byte header.
                            meesageBodyBuffer[i] = e.Buffer[start + 5 + i];
                        }

                        this.PushQueue(cmd, meesageBodyBuffer);
                        start += m_headByte.Length + length;
                    }
                    else
                    {
                        // A frame longer than the buffer can never arrive whole: it is dropped.
                        if (m_headByte.Length + length > e.Buffer.Length)
                        {
                            Logger.Error("socket消息长度无效:{0}", length);
                            start = count;
                        }
                        break;
                    }
                }
                // Moves the unread tail to the front and points the next receive just past it. For
                // example, with 4 bytes left over, the next receive writes from offset 4 into the
                // remaining 1020 bytes.
                Buffer.BlockCopy(e.Buffer, start, e.Buffer, 0, count - start);
                e.SetBuffer(count - start, e.Buffer.Length - count + start);
                if (!client.ReceiveAsync(e))
                {
                    this.OnReceiveComplete(client, e);
                }
            }
            else if (e.SocketError == SocketError.ConnectionReset && e.BytesTransferred == 0)
            {
                // In this branch and the next, no receive is rearmed, so reading stops until a new
                // connection is made.
                Logger.LogEx("common", "Client: socket服务器断开连接 ");
            }
            else
            {
                Logger.LogEx("common", "Client: socket服务器 ");
                return;
            }
            
        }

        public void OnSendComplete(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError != SocketError.Success)
            {
                Logger.Error("socket发送失败:{0}", e.SocketError.ToString());
                return;
            }

            // Decodes the whole 1024-byte send buffer, not just the bytes sent, using the system
            // default encoding.
            string utf8str = System.Text.Encoding.Default.GetString(e.Buffer);
            Logger.LogEx("common", "socket成功发送:{0}", utf8str.ToString());
        }

        protected override void _Initialize()
        {
            m_client = null;
        }

        protected override void _Clear()
        {
            Logger.LogEx("common", "socket断开连接");
            // Close already sets m_client to null and marks the status as closed.
            this.Close();
            m_client = null;
        }
    }
    /// <summary>
    /// Pairs a command with an optional C# action and an optional Lua callback; both CSSocket and
    /// CSWebSocket keep their listeners as these.
    /// </summary>
    public class WebSocketListener
    {
        public int cmd;
        public Action<byte[]> action;
        private LuaFunction m_resCallBack;
        public LuaFunction OnRespondCallBack
        {
            get { return m_resCallBack; }
            // Disposes the Lua function held before, then stores the new one; setting null
            // therefore releases the callback.
            set
            {
                if (m_resCallBack != null)
                {
                    m_resCallBack.Dispose();
                    m_resCallBack = null;
                }
                m_resCallBack = value;
            }
        }
    }
}
