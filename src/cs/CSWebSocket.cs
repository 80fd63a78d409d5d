/*
 * Wraps a WebSocketSharp client that sends and receives serialized packets as base64 text, and
 * moves its thread callbacks onto the update thread. _OnMessage decodes each frame, reads its
 * command and queues the whole packet. Tick drains the queue into the registered listeners, fires
 * onDisconnect once for each loss that _OnClose flags, and runs the timed retries that Reconnect
 * sets up. Close detaches the handlers before closing, so a deliberate close raises no disconnect
 * event. SocketListener, a holder with timeout fields, is declared alongside.
 */
namespace cs
{
    using System.Net.Sockets;
    using System;
    using CString;
    using System.Text;
    using UnityEngine;
    using UnityEngine.Events;
    using Logic;
    using WebSocketSharp;
    using LuaInterface;
    using System.Collections.Generic;
    using ProtoBuf;

    /// <summary>
    /// WebSocket连接
    /// </summary>
    public class CSWebSocket : Singleton<CSWebSocket>, IUpdate
    {
        /// <summary>
        /// Replaced on every Connect and Reconnect and null after Close.
        /// </summary>
        private WebSocket m_client;
        private List<WebSocketListener> m_listListener = new List<WebSocketListener>();
        private Queue<CSNetAck> m_ackqueue = new Queue<CSNetAck>();
        private UnityEvent m_onReconnectSuccess = new UnityEvent();
        private UnityEvent m_onReconnectFail = new UnityEvent();
        /// <summary>
        /// Invoked from Tick, never directly from a socket callback.
        /// </summary>
        private UnityEvent m_onDisconnect = new UnityEvent();
        /// <summary>
        /// Set on the first close so that onDisconnect fires once per connection loss. It is reset
        /// by Connect and by a successful reconnect.
        /// </summary>
        private bool m_bDisconnected;              //!< 是否断开网络标记
        /// <summary>
        /// Set in _OnClose together with m_bDisconnected, and cleared by Tick after it invokes
        /// onDisconnect or by a successful retry.
        /// </summary>
        private bool m_bDisconnectedCallbackDirty; //!< 断开网络回调标记
        /// <summary>
        /// Seconds left before the next retry; Tick subtracts the elapsed time from it.
        /// </summary>
        private float m_fReconnectTime;            //!< 重连时间
        private int m_nReconnectCount;             //!< 重连次数
        /// <summary>
        /// The last address given to Connect; Reconnect does nothing while it is null or empty.
        /// </summary>
        private string m_strAddr;

        public UnityEvent onReconnectSuccess
        {
            get { return m_onReconnectSuccess; }
        }
        public UnityEvent onReconnectFail
        {
            get { return m_onReconnectFail; }
        }
        public UnityEvent onDisconnect
        {
            get { return m_onDisconnect; }
        }
        /// <summary>
        /// Connect is blocking in WebSocketSharp. A new client is created on each call, after the
        /// old one is closed.
        /// </summary>
        public void Connect(string a_addr)
        {
            try
            {
                Close();
                m_strAddr = a_addr;
                m_bDisconnected = false;
                m_client = new WebSocket(m_strAddr);
                m_client.OnOpen += _OnOpen;
                m_client.OnMessage += _OnMessage;
                m_client.OnClose += _OnClose;
                m_client.OnError += _OnError;
                // If this throws, the catch logs it and m_client stays set to the new, unconnected
                // client.
                m_client.Connect();
            }
            catch (Exception e)
            {
                Logger.Error("WebSocket连接异常：" + e.Message.ToString());
            }
        }
        public void Reconnect()
        {
            // Reconnect does not connect by itself; it arms the countdown that Tick uses.
            // m_bDisconnected is not reset here, so closes during the retries do not raise
            // onDisconnect again.
            Close();
            if (string.IsNullOrEmpty(m_strAddr))
            {
                return;
            }
            // 最多重连3次
            m_nReconnectCount = 3;
            // 0.1秒后重连
            m_fReconnectTime = 0.1f;

            // 重新生成websocket
            m_client = new WebSocket(m_strAddr);
            m_client.OnOpen += _OnOpen;
            m_client.OnMessage += _OnMessage;
            m_client.OnClose += _OnClose;
            m_client.OnError += _OnError;
            Logger.LogEx("net", "执行重连");
        }
        public void Close()
        {
            try
            {
                if (m_client != null)
                {
                    // The handlers are removed before m_client.Close, so _OnClose does not run and
                    // a deliberate close never queues onDisconnect.
                    m_client.OnOpen -= _OnOpen;
                    m_client.OnMessage -= _OnMessage;
                    m_client.OnClose -= _OnClose;
                    m_client.OnError -= _OnError;
                    m_client.Close();
                    m_client = null;
                }
            }
            catch (Exception e)
            {
                Logger.Error("WebSocket断开连接异常：" + e.Message.ToString());
            }
        }
        [NoToLuaAttribute]
        public void Send<T>(T msg)
        {
            // m_client is null after Close until Connect or Reconnect runs, so sending in that
            // window is logged as no connection.
            if (m_client != null && m_client.IsConnected)
            {
                // The serialized bytes go out as base64 text, the same form _OnMessage expects
                // from the server.
                byte[] byData = CSPacket.Serialize(msg);
                string s = Convert.ToBase64String(byData);
                m_client.Send(s);
            }
            else {
                Logger.Error("发送消息失败，websocket无连接");
            }
        }
        [NoToLuaAttribute]
        public void Send(object msg)
        {
            if (m_client != null && m_client.IsConnected)
            {
                byte[] byData = CSPacket.Serialize(msg);
                string s = Convert.ToBase64String(byData);
                m_client.Send(s);
            }
            else
            {
                Logger.Error("发送消息失败，websocket无连接");
            }
        }
        /// <summary>
        /// Sends CSNetData.data as it is; no command header is added here.
        /// </summary>
        public void SendLuaMessage()
        {
            if (m_client != null && m_client.IsConnected)
            {
                string s = Convert.ToBase64String(CSNetData.data);
                m_client.Send(s);
            }
            else
            {
                Logger.Error("websocket 发送lua消息失败，网络并没有连接");
            }
        }

        // 外部注册协议检测
        [LuaInterface.NoToLua]
        public void AddListener(int cmd, Action<byte[]> action)
        {
            // Keeps one listener per command; re-adding a command replaces only its C# action.
            var idx = m_listListener.FindIndex((value) => value.cmd == cmd);
            if (idx >= 0)
            {
                m_listListener[idx].cmd = cmd;
                m_listListener[idx].action = action;
            }
            else
            {
                WebSocketListener webSocketListener = new WebSocketListener();
                webSocketListener.cmd = cmd;
                webSocketListener.action = action;
                m_listListener.Add(webSocketListener);
            }
        }
        public void AddListener(int cmd, LuaFunction action)
        {
            // Replacing goes through the property, which disposes the Lua function it held before.
            var idx = m_listListener.FindIndex((value) => value.cmd == cmd);
            if (idx >= 0)
            {
                m_listListener[idx].cmd = cmd;
                m_listListener[idx].OnRespondCallBack = action;
            }
            else
            {
                WebSocketListener webSocketListener = new WebSocketListener();
                webSocketListener.cmd = cmd;
                webSocketListener.OnRespondCallBack = action;
                m_listListener.Add(webSocketListener);
            }
        }
        public void RemoveListener(int cmd)
        {
            // Setting OnRespondCallBack to null disposes the Lua function before the entry leaves
            // the list.
            var idx = m_listListener.FindIndex((value) => value.cmd == cmd);
            if (idx >= 0)
            {
                m_listListener[idx].cmd = -1;
                m_listListener[idx].action = null;
                m_listListener[idx].OnRespondCallBack = null;
                m_listListener.RemoveAt(idx);
            }
            else
            {
                Logger.Error("不存在cmd={0}的监听", cmd);
            }
        }
        #region Tick驱动
        [LuaInterface.NoToLua]
        public void Tick(float a_fElapsed)
        {
            // Unlike CSSocket.Tick, this drains every queued message in one call. The lock is
            // released before each listener runs, so the socket thread can keep enqueuing.
            while (true)
            {
                // The socket thread enqueues, so the queue is read under its lock.
                CSNetAck ack;
                lock (m_ackqueue)
                {
                    if (m_ackqueue.Count == 0)
                    {
                        break;
                    }
                    ack = m_ackqueue.Dequeue();
                }
                // ack.data is the whole decoded packet, including the part Cmd was read from, not
                // only a body.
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
                        socketListener.OnRespondCallBack.Call(ack);
                    }
                }
            }

            if (m_bDisconnectedCallbackDirty)
            {
                m_onDisconnect.Invoke();
                Logger.LogEx("net", "执行断线回调");
                m_bDisconnectedCallbackDirty = false;
            }
            // Example trace: Reconnect sets 3 tries and 0.1 s. Once 0.1 s of ticks have elapsed,
            // the first blocking Connect runs and the timer becomes 0.5 s. After the third failure
            // the count reaches 0 and onReconnectFail fires; after that the retries stop.
            if (m_client != null && m_nReconnectCount > 0)
            {
                m_fReconnectTime -= a_fElapsed;
                if (m_fReconnectTime < 0.0f)
                {
                    m_fReconnectTime = 0.5f;
                    m_nReconnectCount--;
                    m_client.Connect();
                    // Success clears both disconnect flags, so a later close raises onDisconnect
                    // again.
                    if (m_client.IsConnected)
                    {
                        Logger.LogEx("net", "重连成功");
                        m_nReconnectCount = 0;          // 重连成功
                        m_fReconnectTime = 0.0f;
                        m_bDisconnected = false;
                        m_bDisconnectedCallbackDirty = false;
                        m_onReconnectSuccess.Invoke();
                    }
                    else if (m_nReconnectCount <= 0)
                    {
                        Logger.LogEx("net", "重连失败");
                        m_onReconnectFail.Invoke();
                    }
                }
            }
        }
        #endregion Tick驱动
        protected override void _Initialize()
        {
            m_client = null;
        }
        protected override void _Clear()
        {
            Close();
        }
        #region 事件
        private void _OnOpen(System.Object sender, System.EventArgs e)
        {
            Logger.LogEx("net", "websocket打开");
        }
        /// <summary>
        /// Runs on the socket thread and only sets flags; the disconnect event is invoked later in
        /// Tick.
        /// </summary>
        private void _OnClose(System.Object sender, WebSocketSharp.CloseEventArgs e)
        {
            Logger.LogEx("net", "websocket关闭");
            if (!m_bDisconnected)
            {
                m_bDisconnectedCallbackDirty = true;
                m_bDisconnected = true;
            }
        }
        private void _OnError(System.Object sender, WebSocketSharp.ErrorEventArgs e)
        {
            Logger.Error("websocket错误:" + e.Message.ToString());
        }
        private void _OnMessage(System.Object sender, MessageEventArgs e)
        {
            // RawData is read as text in the system default encoding and then base64-decoded; a
            // frame that isn't valid base64 throws inside this handler.
            if (m_client.IsConnected)
            {
                string utf8str = System.Text.Encoding.Default.GetString(e.RawData);
                byte[] bydata = Convert.FromBase64String(utf8str);
                // The packet is deserialized as Cmd only to read its command number; listeners
                // receive the full bytes.
                Logic.Cmd cmd = CSPacket.Deserialize<Logic.Cmd>(bydata);
                CSNetAck ack = new CSNetAck(cmd.cmd);
                Logger.LogEx("net","收到消息：{0}", cmd.cmd);
                ack.data = bydata;
                lock (m_ackqueue)
                {
                    m_ackqueue.Enqueue(ack);
                }
            }
        }
        #endregion 事件
    }
    /// <summary>
    /// Holds a command, a C# action, a Lua response callback, keep-listening and timeout settings,
    /// and a Lua timeout callback.
    /// </summary>
    public class SocketListener
    {
        public int cmd;                                                                  //监听cmd回调
        public Action<byte[]> action;                                                   // socket cmd 回调
        private LuaFunction m_resCallBack;                                       // websocket cmd 回调
        public bool m_isKeepListening;                       // 表示持续监听
        public float m_timeOut;                              // 监听超时时间 ，超时时间内未收到数据，视为超时
        public float m_waitTime;                            // 监听器等待时间 ，每次收到消息，监听器等待
        private LuaFunction m_onTimeOut;                         // 监听超时回调
        public LuaFunction OnRespondCallBack
        {
            get { return m_resCallBack; }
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
        /// <summary>
        /// Like OnRespondCallBack, this setter disposes the Lua function it replaces.
        /// </summary>
        public LuaFunction OnTimeOut
        {
            get { return m_onTimeOut; }
            set
            {
                if (m_onTimeOut != null)
                {
                    m_onTimeOut.Dispose();
                    m_onTimeOut = null;
                }
                m_onTimeOut = value;
            }
        }
    }
}
