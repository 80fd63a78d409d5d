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
