/*
 * Runs frame commands locally, with no server. SendFrameCommand queues commands, and each
 * UpdateFrame while started drains the whole queue in order. Each command is executed and handed
 * back to the FrameCommandFactory, and then the Lua frame callback is called with its parameter
 * table and the elapsed milliseconds. StartFrame and StopFrame only switch the state, so commands
 * sent while stopped stay queued until updating resumes.
 */
using System.Collections.Generic;
namespace cs
{
    public class FrameLocalManager : IFrameManager
    {
        private enum EState :int
        {
            Update                  = 0,
            Stop                    = 1,
        }

        private EState                          m_state                 = EState.Stop;
        private LuaInterface.LuaFunction        m_onFrameUpdate         = null;
        private LuaInterface.LuaTable           m_onUpdateParam         = null;
        private Queue<FrameCommand>             m_frameCommandQueue     = new Queue<FrameCommand>();

        #region public method
        public FrameLocalManager()
        {

        }

        public void StartFrame(FrameData a_data)
        {
            m_state     = EState.Update;
        }
        public void StopFrame()
        {
            m_state     = EState.Stop;
        }

        public void UpdateFrame(int a_nMillisecondElapsed)
        {
            if ( m_state != EState.Update )
                return;

            // The loop runs until the queue is empty, so a command that sends another command
            // during ExecCommand has it run in this same call.
            while (m_frameCommandQueue.Count > 0)
            {
                FrameCommand frameCommand = m_frameCommandQueue.Dequeue();
                frameCommand.ExecCommand();
                Singleton<FrameCommandFactory>.Get().Release(frameCommand);
            }
            
            if (null != m_onFrameUpdate)
            {
                // The Lua function receives the parameter table first and the milliseconds second,
                // in push order, inside a protected call.
                m_onFrameUpdate.BeginPCall();
                m_onFrameUpdate.Push(m_onUpdateParam);
                m_onFrameUpdate.Push(a_nMillisecondElapsed);
                m_onFrameUpdate.PCall();
                m_onFrameUpdate.EndPCall();
            }
        }

        /// <summary>
        /// Local play keeps no frame counter, so this always returns 0.
        /// </summary>
        public int GetCurrentFrame()
        {
            return 0;
        }

        public void SendFrameCommand(FrameCommand a_command)
        {
            m_frameCommandQueue.Enqueue(a_command);
        }

        /// <summary>
        /// Any earlier function and table are disposed before the new pair is stored; passing null
        /// for either clears it.
        /// </summary>
        public void SetFrameUpdateCallback(LuaInterface.LuaFunction a_callback, LuaInterface.LuaTable a_param)
        {
            if (null != m_onFrameUpdate)
            {
                m_onFrameUpdate.Dispose();
                m_onFrameUpdate = null;
            }

            if (null != m_onUpdateParam)
            {
                m_onUpdateParam.Dispose();
                m_onUpdateParam = null;
            }

            m_onFrameUpdate = a_callback;
            m_onUpdateParam = a_param;
        }
        #endregion
    }
}
