using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Reflection;
using System.Text;
using System.Threading;
using cs;
using fight.proto;
using LuaInterface;
using UnityEngine.Networking;
using Xunit;

namespace Game.Tests
{
    using Task = System.Threading.Tasks.Task;

    /// <summary>
    /// The three network clients against servers the tests start on 127.0.0.1.
    /// </summary>
    public class NetworkTests : IDisposable
    {
        private readonly LuaState m_lua = new LuaState();
        private readonly LuaTable m_rec;

        public NetworkTests()
        {
            // The wrapped types are bound into the state before the recorder functions are
            // defined.
            LuaBinder.Bind(m_lua);
            m_lua.DoString(@"Rec = { n = 0, timeouts = 0 }
function Record(a) Rec.n = Rec.n + 1 Rec.arg = a end
function OnAnswer(l) Rec.n = Rec.n + 1 Rec.data = string.format('%d,%d', l.resData:byte(1, -1)) end
function OnTimeOut() Rec.timeouts = Rec.timeouts + 1 end");
            m_rec = m_lua.GetTable("Rec");
        }

        public void Dispose()
        {
            Singleton<CSSocket>.Destroy();
            Singleton<CSWebSocket>.Destroy();
            Singleton<CSHttpServer>.Destroy();
            m_lua.Dispose();
        }

        private LuaFunction Lua(string a_strName = "Record")
        {
            return m_lua.GetFunction(a_strName);
        }

        /// <summary>
        /// Lua numbers come back as doubles, hence the conversion to int.
        /// </summary>
        private int Count(string a_strKey = "n")
        {
            return Convert.ToInt32(m_rec[a_strKey]);
        }

        #region CSSocket
        /// <summary>
        /// Registers Record as the connect listener, connects to the listener's port and accepts
        /// the peer, then ticks until Record has run once, so Count is 1 when this returns.
        /// </summary>
        private TcpClient ConnectTcp(CSSocket a_socket, TcpListener a_server)
        {
            a_socket.AddConnectListener(Lua());
            a_socket.Connect("127.0.0.1", ((IPEndPoint)a_server.LocalEndpoint).Port);
            TcpClient peer = a_server.AcceptTcpClient();
            Net.Until(() => Count() == 1, () => a_socket.Tick(0.02f));
            return peer;
        }

        [Fact]
        public void TcpClientSendsFramesAndDispatchesReplies()
        {
            // Port 0 lets the system pick a free port, read back from LocalEndpoint.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Server.ReceiveBufferSize = 4096;
            server.Start();
            CSSocket socket = Singleton<CSSocket>.Get();
            // SendLuaMessage sends the bytes held in CSNetData.data under the given command.
            CSNetData.data = new byte[] { 1, 2, 3 };
            // Before Connect there is no socket: the send is logged, not thrown.
            socket.SendLuaMessage(258);
            using (TcpClient peer = ConnectTcp(socket, server))
            {
                NetworkStream stream = peer.GetStream();
                // The private m_client socket is read by reflection to shrink its send buffer.
                Socket client = (Socket)typeof(CSSocket).GetField("m_client", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(socket);
                client.SendBufferSize = 4096;
                socket.SendLuaMessage(258);
                byte[] sent = new byte[8];
                stream.ReadTimeout = 2000;
                stream.ReadExactly(sent, 0, 8);
                // Each frame reads as a 5-byte header then the data: command 258 as the two
                // little-endian bytes 2, 1, and the length 3 as 3, 0, 0.
                Assert.Equal(new byte[] { 2, 1, 3, 0, 0, 1, 2, 3 }, sent);
                // Small buffers on both ends: a burst of sends starts while earlier ones are in flight.
                for (int i = 0; i < 200; i++)
                {
                    // Each payload is 1000 bytes with i in its first four bytes, so the frames can
                    // be checked for order.
                    CSNetData.data = new byte[1000];
                    BitConverter.TryWriteBytes(CSNetData.data, i);
                    socket.SendLuaMessage(6);
                }
                byte[] burst = new byte[200 * 1005];
                stream.ReadExactly(burst, 0, burst.Length);
                for (int i = 0; i < 200; i++)
                {
                    // A 1000-byte frame has the header 6, 0, 232, 3, 0, since 1000 = 3 × 256 +
                    // 232, and is 1005 bytes in all.
                    Assert.Equal(new byte[] { 6, 0, 232, 3, 0 }, burst.AsSpan(i * 1005, 5).ToArray());
                    Assert.Equal(i, BitConverter.ToInt32(burst, i * 1005 + 5));
                }

                byte[] got = null;
                // Both listeners on command 7 run: the C# one gets the payload bytes, the Lua one
                // a CSNetAck holding the command and the same array.
                socket.AddListener(7, d => got = d);
                socket.AddListener(7, Lua());
                // Command 7, length 2, then the payload 9, 8.
                stream.Write(new byte[] { 7, 0, 2, 0, 0, 9, 8 });
                Net.Until(() => got != null, () => socket.Tick(0.02f));
                Assert.Equal(new byte[] { 9, 8 }, got);
                // One Record call came from the connect and one from this frame.
                Assert.Equal(2, Count());
                CSNetAck ack = Assert.IsType<CSNetAck>(m_rec["arg"]);
                Assert.Equal(7, ack.Cmd);
                Assert.Same(got, ack.data);
            }
            server.Stop();
        }

        /// <summary>
        /// Counts frames received but not yet handed out by Tick, read from the private m_ackqueue.
        /// </summary>
        private static int Queued(CSSocket a_socket)
        {
            FieldInfo field = typeof(CSSocket).GetField("m_ackqueue", BindingFlags.NonPublic | BindingFlags.Instance);
            return ((ICollection)field.GetValue(a_socket)).Count;
        }

        [Fact]
        public void TcpClientReadsTheStreamFrameByFrameAndSkipsRemovedListeners()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            CSSocket socket = Singleton<CSSocket>.Get();
            using (TcpClient peer = ConnectTcp(socket, server))
            {
                NetworkStream stream = peer.GetStream();
                int removed = 0;
                List<byte> got = new List<byte>();
                socket.AddListener(7, d => removed++);
                socket.AddListener(7, Lua());
                // RemoveListener drops every listener on command 7, the Lua one too: removed stays
                // 0 and Count stays at 1 from the connect.
                socket.RemoveListener(7);
                socket.AddListener(8, d => got.AddRange(d));
                stream.Write(new byte[] { 7, 0, 0, 0, 0 });
                Net.Until(() => Queued(socket) == 1);
                socket.Tick(0.02f);
                // An empty frame on a command with no listeners is still queued, and Tick takes it
                // off the queue.
                Assert.Equal((0, 1, 0), (removed, Count(), Queued(socket)));
                // Two frames and the start of a third in one write; the third's rest in another.
                stream.Write(new byte[] { 8, 0, 1, 0, 0, 1, 8, 0, 1, 0, 0, 2, 8, 0, 2 });
                // The first write holds two whole frames with payloads 1 and 2, plus three header
                // bytes of a third; its last two length bytes and the payload 3, 4 come in the
                // next write.
                Net.Until(() => Queued(socket) == 2);
                stream.Write(new byte[] { 0, 0, 3, 4 });
                Net.Until(() => got.Count == 4, () => socket.Tick(0.02f));
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, got);
            }
            server.Stop();
        }
        #endregion

        #region CSWebSocket
        [Fact]
        public void WebSocketSendsBase64AndDispatchesByCmd()
        {
            using (WsServer server = new WsServer())
            {
                CSWebSocket ws = Singleton<CSWebSocket>.Get();
                FrameSynchronizationDataRsp msg = new FrameSynchronizationDataRsp { Cmd = 9, frameSynProcess = 3 };
                // Before Connect there is no client: the send is logged, not thrown.
                ws.Send(msg);
                ws.Connect(server.url);
                // Send writes the serialized message as base64 text, which the server decodes back
                // to these bytes.
                byte[] bytes = CSPacket.Serialize(msg);
                ws.Send(msg);
                string text;
                Assert.True(server.received.TryTake(out text, 2000));
                Assert.Equal(bytes, Convert.FromBase64String(text));

                byte[] got = null;
                ws.AddListener(9, d => got = d);
                ws.AddListener(9, Lua());
                // The server must have accepted the socket before it can send.
                Net.Until(() => server.socket != null);
                // The raw serialized bytes are dispatched by the Cmd 9 inside them, and the
                // listener gets the whole message.
                server.Send(bytes);
                Net.Until(() => got != null, () => ws.Tick(0.02f));
                Assert.Equal(bytes, got);
                // Only the command listener calls Record here; no connect listener was added.
                Assert.Equal(1, Count());
                CSNetAck ack = Assert.IsType<CSNetAck>(m_rec["arg"]);
                Assert.Equal(9, ack.Cmd);
                Assert.Same(got, ack.data);
            }
        }

        [Fact]
        public void WebSocketReportsDropsOnceAndReconnectsOnSchedule()
        {
            int drops = 0, back = 0, failed = 0;
            CSWebSocket ws = Singleton<CSWebSocket>.Get();
            ws.onDisconnect.AddListener(() => drops++);
            ws.onReconnectSuccess.AddListener(() => back++);
            ws.onReconnectFail.AddListener(() => failed++);
            using (WsServer server = new WsServer())
            {
                ws.Connect(server.url);
                Net.Until(() => server.socket != null);
                WebSocket first = server.socket;
                // The server closes its side; onDisconnect is raised once, and a further Tick does
                // not raise it again.
                server.Drop();
                Net.Until(() => drops == 1, () => ws.Tick(0.02f));
                ws.Tick(0.02f);
                Assert.Equal(1, drops);

                // One 0.2 s Tick after Reconnect reports success, and the server sees a new
                // socket.
                ws.Reconnect();
                ws.Tick(0.2f);
                Assert.Equal(1, back);
                Net.Until(() => server.socket != first);
            }
            // With the server disposed the second drop is seen; after Reconnect, ticks totalling
            // 0.8 s report no failure, and one more 0.6 s Tick reports exactly one.
            Net.Until(() => drops == 2, () => ws.Tick(0.02f));
            ws.Reconnect();
            ws.Tick(0.2f);
            ws.Tick(0.6f);
            Assert.Equal(0, failed);
            ws.Tick(0.6f);
            Assert.Equal((2, 1, 1), (drops, back, failed));
        }

        [Fact]
        public void WebSocketConnectAfterAFailedReconnectReconnectsOnTheNextDrop()
        {
            int back = 0, failed = 0;
            CSWebSocket ws = Singleton<CSWebSocket>.Get();
            // Reconnect is the disconnect handler itself.
            ws.onDisconnect.AddListener(ws.Reconnect);
            ws.onReconnectSuccess.AddListener(() => back++);
            ws.onReconnectFail.AddListener(() => failed++);
            // Nobody listens on this free port, so the reconnects fail until onReconnectFail is
            // raised.
            ws.Connect("ws://127.0.0.1:" + Net.FreePort() + "/");
            Net.Until(() => failed == 1, () => ws.Tick(0.6f));
            using (WsServer server = new WsServer())
            {
                // After that failure, a plain Connect and a later drop still lead to a successful
                // reconnect.
                ws.Connect(server.url);
                Net.Until(() => server.socket != null);
                server.Drop();
                Net.Until(() => back == 1, () => ws.Tick(0.2f));
            }
        }
        #endregion

        #region CSHttpServer
        /// <summary>
        /// Answers /a/b with the base64 of Reply, /e/x with 500, /s/x after three seconds, and /t/x
        /// with a page that is not base64.
        /// </summary>
        private sealed class HttpServer : IDisposable
        {
            /// <summary>
            /// The answer bytes; each answer other than /t/x carries their base64.
            /// </summary>
            public static readonly byte[] Reply = { 8, 5 };
            private readonly System.Net.HttpListener m_listener = new System.Net.HttpListener();
            /// <summary>
            /// Each request's path and body, enqueued before it is answered.
            /// </summary>
            public readonly ConcurrentQueue<(string, string)> requests = new ConcurrentQueue<(string, string)>();
            public readonly string port = Net.FreePort().ToString();

            public HttpServer()
            {
                m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                m_listener.Start();
                // _Serve runs in the background until the listener is closed.
                Task.Run(_Serve);
            }

            private async Task _Serve()
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext ctx = await m_listener.GetContextAsync();
                        // Each request is answered on its own task, so the delayed /s/x does not
                        // hold up the others.
                        _ = Task.Run(() => _Answer(ctx));
                    }
                }
                catch (Exception)
                {
                }
            }

            private async Task _Answer(HttpListenerContext a_ctx)
            {
                string path = a_ctx.Request.Url.AbsolutePath;
                string body = new System.IO.StreamReader(a_ctx.Request.InputStream).ReadToEnd();
                requests.Enqueue((path, body));
                try
                {
                    if (path == "/s/x")
                    {
                        // The delay is longer than the 1 s timeout the tests pass with their /s/x
                        // requests.
                        await Task.Delay(3000);
                    }
                    a_ctx.Response.StatusCode = path == "/e/x" ? 500 : 200;
                    byte[] answer = Encoding.UTF8.GetBytes(path == "/t/x" ? "<html>" : Convert.ToBase64String(Reply));
                    a_ctx.Response.OutputStream.Write(answer);
                    a_ctx.Response.Close();
                }
                catch (Exception)
                {
                }
            }

            public void Dispose()
            {
                m_listener.Close();
            }
        }

        [Fact]
        public void HttpPostDeliversTheDecodedAnswerOnTheNextTick()
        {
            using (HttpServer server = new HttpServer())
            {
                CSHttpServer http = Singleton<CSHttpServer>.Get();
                FrameCmdData msg = new FrameCmdData { Seat = 3 };
                // The route "a_b" becomes the path /a/b, and the message is sent as the base64 of
                // its serialized bytes.
                UnityWebRequest req = http.Post("a_b", "127.0.0.1", server.port, msg);
                byte[] got = null;
                http.AddListener(req, d => got = d);
                // A byte array body is sent as base64 too: the single byte 1 gives "AQ==".
                UnityWebRequest luaReq = http.Post("a_b", "127.0.0.1", server.port, new byte[] { 1 });
                http.AddListener(luaReq, Lua("OnAnswer"));
                Net.Until(() => req.isDone && luaReq.isDone);
                // Both requests are done, yet nothing is delivered until Tick.
                Assert.Null(got);
                http.Tick(0.02f);

                Assert.Equal(HttpServer.Reply, got);
                // OnAnswer ran once and turned the answer bytes 8, 5 into "8,5".
                Assert.Equal((1, "8,5"), (Count(), m_rec["data"]));
                (string, string)[] requests = server.requests.ToArray();
                Assert.Contains(("/a/b", Convert.ToBase64String(CSPacket.Serialize(msg))), requests);
                Assert.Contains(("/a/b", "AQ=="), requests);
            }
        }

        [Fact]
        public void HttpErrorsReachNoSuccessCallbackAndTimeoutsReachOnTimeOut()
        {
            using (HttpServer server = new HttpServer())
            {
                CSHttpServer http = Singleton<CSHttpServer>.Get();
                byte[] got = null;
                // /t/x answers with text that is not base64 and /e/x with status 500.
                UnityWebRequest garbled = http.Post("t_x", "127.0.0.1", server.port, new byte[] { 1 });
                http.AddListener(garbled, d => got = d);
                UnityWebRequest failing = http.Post("e_x", "127.0.0.1", server.port, new byte[] { 1 });
                http.AddListener(failing, d => got = d);
                UnityWebRequest failingLua = http.Post("e_x", "127.0.0.1", server.port, new byte[] { 1 });
                http.AddListener(failingLua, Lua(), 0, Lua("OnTimeOut"));
                // The last argument is the timeout passed to Post; these /s/x requests get 1, so
                // they time out before the 3 s answer.
                UnityWebRequest slow = http.Post("s_x", "127.0.0.1", server.port, new byte[] { 1 }, 1);
                http.AddListener(slow, Lua(), 0, Lua("OnTimeOut"));
                string timedOut = null;
                UnityWebRequest slowCs = http.Post("s_x", "127.0.0.1", server.port, new byte[] { 1 }, 1);
                http.AddListener(slowCs, d => got = d, 0, e => timedOut = e);
                Net.Until(() => garbled.isDone && failing.isDone && failingLua.isDone && slow.isDone && slowCs.isDone);
                http.Tick(0.02f);

                Assert.Null(got);
                // No success callback ran, OnTimeOut ran once across the two Lua requests, and the
                // C# timeout callback got "Request timeout".
                Assert.Equal((0, 1, "Request timeout"), (Count(), Count("timeouts"), timedOut));
            }
        }
        #endregion
    }
}
