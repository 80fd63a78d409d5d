using System;
using System.IO;

namespace Game.Tests
{
    /// <summary>
    /// Captures what the engine's Debug writes to the console while it is alive.
    /// </summary>
    public sealed class ConsoleCapture : IDisposable
    {
        private readonly TextWriter m_old = Console.Out;
        private readonly StringWriter m_writer = new StringWriter();

        public ConsoleCapture()
        {
            Console.SetOut(m_writer);
        }

        public string Text
        {
            get { return m_writer.ToString(); }
        }

        public void Dispose()
        {
            Console.SetOut(m_old);
        }
    }
}

namespace Game.Tests
{
    using cs;
    using UnityEngine;

    /// <summary>
    /// Points Application.dataPath at a fresh temporary folder while alive; on Dispose destroys the
    /// managers a test may have made and deletes the folder.
    /// </summary>
    public class TempAssets : IDisposable
    {
        private readonly string m_strOldDataPath = Application.dataPath;

        /// <summary>
        /// The repository's Assets folder, which the game ships.
        /// </summary>
        public static string ShippedDataPath
        {
            get
            {
                string dir = AppContext.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Game.csproj")))
                {
                    dir = Path.GetDirectoryName(dir);
                }
                return Path.Combine(dir, "Assets");
            }
        }

        public TempAssets()
        {
            Application.dataPath = Path.Combine(Path.GetTempPath(), "assets-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Application.dataPath);
        }

        /// <summary>
        /// Writes a file under the data path ("Media/..." for media paths).
        /// </summary>
        public void Write(string a_strPath, string a_strText)
        {
            string path = Path.Combine(Application.dataPath, a_strPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, a_strText);
        }

        /// <summary>
        /// Hands the asset stand-in an object carrying a_types, as the prefab at a media path.
        /// </summary>
        public static GameObject Prefab(string a_strMediaPath, params Type[] a_types)
        {
            string full = Utility.MediaPathToFullPath(a_strMediaPath);
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            GameObject go = new GameObject(Path.GetFileNameWithoutExtension(a_strMediaPath), a_types);
            AssetBundle.Provide(full, go);
            return go;
        }

        /// <summary>
        /// Ships a script under the media root as the game does (name.lua.bytes) and runs it.
        /// </summary>
        public LuaManager RunLua(string a_strName, string a_strCode)
        {
            Write("Media/" + a_strName + ".lua.bytes", a_strCode);
            LuaManager lua = Singleton<LuaManager>.Get();
            lua.DoFile(a_strName);
            return lua;
        }

        public virtual void Dispose()
        {
            Singleton<LuaManager>.Destroy();
            Singleton<EventSystem>.Destroy();
            Singleton<AssetManager>.Destroy();
            FrameLoop.Clear();
            Directory.Delete(Application.dataPath, true);
            Application.dataPath = m_strOldDataPath;
        }
    }
}

namespace Game.Tests
{
    using System.Collections.Concurrent;
    using System.Net;
    using System.Net.Sockets;
    using System.Net.WebSockets;
    using System.Text;
    using System.Threading;
    using Xunit;
    using Task = System.Threading.Tasks.Task;

    public static class Net
    {
        public static void Until(Func<bool> a_done, Action a_tick = null)
        {
            for (int i = 0; i < 500 && !a_done(); i++)
            {
                a_tick?.Invoke();
                Thread.Sleep(10);
            }
            Assert.True(a_done());
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// Accepts WebSocket connections, keeps the latest, and collects the text frames it gets.
    /// </summary>
    public sealed class WsServer : IDisposable
    {
        private readonly System.Net.HttpListener m_listener = new System.Net.HttpListener();
        public readonly BlockingCollection<string> received = new BlockingCollection<string>();
        public volatile WebSocket socket;
        private HttpListenerContext m_context;
        public readonly string url;

        public WsServer()
        {
            int port = Net.FreePort();
            url = "ws://127.0.0.1:" + port + "/";
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            Task.Run(_Accept);
        }

        private async Task _Accept()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext ctx = await m_listener.GetContextAsync();
                    WebSocket ws = (await ctx.AcceptWebSocketAsync(null)).WebSocket;
                    socket = ws;
                    m_context = ctx;
                    byte[] buffer = new byte[4096];
                    _ = Task.Run(async () =>
                    {
                        while (true)
                        {
                            WebSocketReceiveResult r = await ws.ReceiveAsync(buffer, CancellationToken.None);
                            if (r.MessageType == WebSocketMessageType.Close)
                            {
                                break;
                            }
                            received.Add(Encoding.UTF8.GetString(buffer, 0, r.Count));
                        }
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        public void Send(byte[] a_data)
        {
            byte[] text = Encoding.UTF8.GetBytes(Convert.ToBase64String(a_data));
            socket.SendAsync(text, WebSocketMessageType.Text, true, CancellationToken.None).Wait();
        }

        public void Drop()
        {
            m_context?.Response.Abort();
        }

        public void Dispose()
        {
            m_listener.Close();
            Drop();
        }
    }
}

namespace Game.Tests
{
    using UnityEngine;

    public static class Finger
    {
        /// <summary>
        /// One frame with a finger at (a_x, a_y) in a_phase; no finger is down after it.
        /// </summary>
        public static void Frame(TouchPhase a_phase, float a_x, float a_y)
        {
            Input.touches = new[] { new Touch { phase = a_phase, position = new Vector2(a_x, a_y) } };
            FrameLoop.RunFrame(0.05f);
            Input.touches = new Touch[0];
        }
    }
}
