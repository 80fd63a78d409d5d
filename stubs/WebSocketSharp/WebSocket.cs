// Stand-in for the websocket-sharp client: WebSocket and its event arguments, over
// System.Net.WebSockets.ClientWebSocket. Connect blocks; messages and closes are raised from a
// receive thread.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;

namespace WebSocketSharp
{
    /// <summary>
    /// Wraps a ClientWebSocket in the event surface of a websocket-sharp client. Connect blocks
    /// until the handshake ends, then a background thread reads frames, joins their fragments and
    /// raises OnMessage for each complete message. _Closed, reached from Close or the end of the
    /// receive loop, raises OnClose only for the current socket and, through m_nClosed, once per
    /// connection.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Only the raw bytes are kept, whereas websocket-sharp's MessageEventArgs also offers Data
        /// as text and IsText and IsBinary.
        /// </summary>
        internal MessageEventArgs(byte[] a_rawData)
        {
            RawData = a_rawData;
        }

        /// <summary>
        /// The frame's bytes; a text frame's are its UTF-8 text.
        /// </summary>
        public byte[] RawData { get; private set; }
    }

    /// <summary>
    /// These close arguments carry nothing, whereas websocket-sharp's CloseEventArgs gives the
    /// close Code, Reason and WasClean.
    /// </summary>
    public class CloseEventArgs : EventArgs
    {
    }

    public class ErrorEventArgs : EventArgs
    {
        internal ErrorEventArgs(string a_strMessage)
        {
            Message = a_strMessage;
        }

        public string Message { get; private set; }
    }

    /// <summary>
    /// Each Connect opens a fresh connection to the url, so a failed or closed socket can connect
    /// again. OnClose is raised once per connection, whether the server or Close ends it, and
    /// once for a failed Connect after OnError.
    /// </summary>
    public class WebSocket
    {
        private readonly Uri m_uri;
        private readonly object m_sendLock = new object();
        private ClientWebSocket m_socket;
        private int m_nClosed;

        public event EventHandler OnOpen;
        public event EventHandler<MessageEventArgs> OnMessage;
        public event EventHandler<CloseEventArgs> OnClose;
        public event EventHandler<ErrorEventArgs> OnError;

        public WebSocket(string a_url)
        {
            m_uri = new Uri(a_url);
        }

        public bool IsConnected
        {
            get
            {
                ClientWebSocket socket = m_socket;
                return socket != null && socket.State == System.Net.WebSockets.WebSocketState.Open;
            }
        }

        public void Connect()
        {
            if (IsConnected)
            {
                return;
            }
            ClientWebSocket socket = new ClientWebSocket();
            try
            {
                socket.ConnectAsync(m_uri, CancellationToken.None).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                socket.Dispose();
                _RaiseError(e.Message);
                _Raise(() => OnClose?.Invoke(this, new CloseEventArgs()));
                return;
            }
            m_socket = socket;
            m_nClosed = 0;
            _Raise(() => OnOpen?.Invoke(this, EventArgs.Empty));
            new Thread(() => _Receive(socket)) { IsBackground = true }.Start();
        }

        public void Send(string a_strData)
        {
            byte[] data = Encoding.UTF8.GetBytes(a_strData);
            try
            {
                lock (m_sendLock)
                {
                    m_socket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
                }
            }
            catch (Exception e)
            {
                _RaiseError(e.Message);
            }
        }

        public void Close()
        {
            ClientWebSocket socket = m_socket;
            if (socket == null)
            {
                return;
            }
            try
            {
                using (CancellationTokenSource cts = new CancellationTokenSource(1000))
                {
                    socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", cts.Token).GetAwaiter().GetResult();
                }
            }
            catch (Exception)
            {
            }
            socket.Abort();
            _Closed(socket);
        }

        private void _Receive(ClientWebSocket a_socket)
        {
            byte[] buffer = new byte[4096];
            MemoryStream frame = new MemoryStream();
            try
            {
                while (true)
                {
                    WebSocketReceiveResult result = a_socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).GetAwaiter().GetResult();
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        a_socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).GetAwaiter().GetResult();
                        break;
                    }
                    frame.Write(buffer, 0, result.Count);
                    if (result.EndOfMessage)
                    {
                        byte[] data = frame.ToArray();
                        frame.SetLength(0);
                        _Raise(() => OnMessage?.Invoke(this, new MessageEventArgs(data)));
                    }
                }
            }
            catch (Exception)
            {
            }
            _Closed(a_socket);
        }

        private void _Closed(ClientWebSocket a_socket)
        {
            if (a_socket == m_socket && Interlocked.Exchange(ref m_nClosed, 1) == 0)
            {
                a_socket.Abort();
                _Raise(() => OnClose?.Invoke(this, new CloseEventArgs()));
            }
        }

        /// <summary>
        /// A handler that throws is reported through OnError, as the library does.
        /// </summary>
        private void _Raise(Action a_raise)
        {
            try
            {
                a_raise();
            }
            catch (Exception e)
            {
                _RaiseError(e.Message);
            }
        }

        private void _RaiseError(string a_strMessage)
        {
            try
            {
                OnError?.Invoke(this, new ErrorEventArgs(a_strMessage));
            }
            catch (Exception)
            {
            }
        }
    }
}
