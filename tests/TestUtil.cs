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
