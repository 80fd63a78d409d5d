/*
 * Plays server frames at a fixed step of m_nServerFrameTimeStep milliseconds. Subclasses feed
 * received frames through _ReceiveFrames into a priority queue, which raises m_nMaxFrameCount.
 * UpdateFrame advances m_nCurrentFrame by wall-clock time since StartFrame, executes each frame's
 * commands, and calls the Lua callback once per step. Executed or dropped frames go back to a pool
 * whose release hook returns their commands to the FrameCommandFactory. StartFrame must precede
 * UpdateFrame, because it creates the smoothing average that the update reads.
 */
using System.Collections.Generic;
namespace cs
{
    public class FrameSyncManager:IFrameManager
    {
        /// <summary>
        /// 场景状态
        /// </summary>
        private enum EState
        {
            Update                      = 0,                        //更新状态
            Reconnect                   = 1,                        //等待重连
            Stop                        = 2,                        //停止状态
        }
        private float                   m_fClientStartTime          = 0f;                       //进入游戏时，客户端时间

        private EState                  m_state                     = EState.Stop;
        /// <summary>
        /// Frame index n is due at n times this many milliseconds of game time. Nothing in this
        /// class changes it.
        /// </summary>
        private int                     m_nServerFrameTimeStep      = 16;                       //服务器的帧时间间隔（单位：毫秒）
        private int                     m_nCurrentFrame             = 0;                        //当前处理的帧数
        /// <summary>
        /// This is the highest frame index received so far. StartFrame and StopFrame reset it to 0,
        /// but only StartFrame empties the queue.
        /// </summary>
        private int                     m_nMaxFrameCount            = 0;                        //当前最大的帧数
        private PriorityQueue<Frame>    m_frameQueue                = new PriorityQueue<Frame>();        //帧数据队列
        private DynamicAverage          m_dynamicAverage            = null;
        private LuaInterface.LuaFunction        m_onFrameUpdate     = null;
        private LuaInterface.LuaTable           m_onUpdateParam     = null;
        #region 帧回收池  -- 减少内存分配
        //注：当引擎构建大量垃圾时，ToLua的底层代码会检测内存，然后强制回收内存，造成卡顿
        private ObjectPool<Frame>           m_framePool         = null;
        #endregion
        #region public method
        public FrameSyncManager()
        {
            // This replaces the queue built by the field initializer, so frames are ordered by
            // FrameComparer.
            m_frameQueue = new PriorityQueue<Frame>(new FrameComparer());
            //构建帧对象池
            m_framePool = new ObjectPool<Frame>(null,(frame) => {
                    //清理指令
                    for(var i = 0;i<frame.commands.Count;i++){
                        // This runs when a frame is released: each command goes back to the
                        // factory and the list is emptied, so a frame reused from the pool carries
                        // no commands.
                        Singleton<FrameCommandFactory>.Get().Release(frame.commands[i]);
                    }
                    frame.commands.Clear();
                },null);
        }
        #region 外部接口
        //开启帧同步
        public void StartFrame(FrameData a_data)
        {
            // All game time in UpdateFrame is measured from this moment, so a restart resets the
            // clock.
            m_fClientStartTime          = UnityEngine.Time.realtimeSinceStartup;
            m_dynamicAverage            = new DynamicAverage(1);                    //1毫秒的平滑   --暂时关闭
            m_frameQueue.Clear();
            m_nCurrentFrame             = 0;
            m_nMaxFrameCount            = 0;
            // The subclass hook runs first, and then Lua is called once with a step of 0, before
            // any frame advances.
            _OnFrameStart();
            if(null != m_onFrameUpdate)
            {
                m_onFrameUpdate.Call<LuaInterface.LuaTable,int>(m_onUpdateParam,0);
            }
            m_state             = EState.Update;
        }

        //停止帧同步
        public void StopFrame()
        {
            // The frame queue is left as it is here; StartFrame clears it on the next start.
            m_fClientStartTime          = 0.0f;
            m_dynamicAverage            = null;
            m_nCurrentFrame             = 0;
            m_nMaxFrameCount            = 0;
            _OnFrameStop();
            m_state                     = EState.Stop;
        }

        //帧更新
        public void UpdateFrame(int a_nMillisecondElapsed)
        {
            if (m_state != EState.Update)
                return;

            // The catch-up budget is half the gap between the newest received frame and the
            // current one, clamped to 2..100 steps per call. For example, current 10 and max 30
            // gives 10 steps, while current 10 and max 12 gives 1, which is raised to 2.
            int uReceiveCanUpMaxFrame = (int)((m_nMaxFrameCount - m_nCurrentFrame) / 2f);
            uReceiveCanUpMaxFrame = UnityEngine.Mathf.Clamp(uReceiveCanUpMaxFrame, 2, 100);

            //目标时间
            int gameMilliseconds = (int)((UnityEngine.Time.realtimeSinceStartup - m_fClientStartTime) * Utility.floatRate);

            //最新收到的服务器帧的执行时间减去执行的帧的时间
            int newDeltaTime = gameMilliseconds - m_nMaxFrameCount * m_nServerFrameTimeStep;
            // newDeltaTime is how far local game time has run past the newest received frame's due
            // time. For example, at 1000 ms with max frame 50 and a 16 ms step it is 1000 - 800 =
            // 200.
            m_dynamicAverage.Add(newDeltaTime);

            // The smoothed lag is held back from playback. A negative average, meaning frames are
            // ahead of local time, counts as no lag.
            int deltaTime = m_dynamicAverage.averageValue;
            if (deltaTime < 0) deltaTime = 0;

            //重新计算最大可执行帧
            while (uReceiveCanUpMaxFrame > 0)
            {
                // A step runs only while at least one full step of time, after subtracting the
                // lag, separates now from the current frame's due time. Example: at 1000 ms with
                // lag 200 and current frame 40, 1000 - 640 - 200 = 160, which is at least 16, so
                // it advances. Stepping stops when the gap falls below a step, the budget runs
                // out, or current reaches max.
                int cuDeltaTime = gameMilliseconds - m_nCurrentFrame * m_nServerFrameTimeStep - deltaTime;     //当前时间减去帧时间再减去当前延迟，和最小步长比较:
                if (cuDeltaTime >= m_nServerFrameTimeStep)
                {
                    //跳帧
                    if (m_nCurrentFrame >= m_nMaxFrameCount)
                        break;

                    // The counter is raised before the queue is read, so the first step after
                    // StartFrame processes frame index 1.
                    m_nCurrentFrame++;
                    bool executed = false;
                    // Only the first queued frame for an index runs; another with the same index,
                    // or a resent one whose index has already run, is dropped. A step with no
                    // queued frame for its index still advances and still calls Lua.
                    while (m_frameQueue.Count > 0 && m_frameQueue.Top().frameIdx <= m_nCurrentFrame)
                    {
                        //执行逻辑模型
                        if(!executed && m_frameQueue.Top().frameIdx == m_nCurrentFrame)
                        {
                            Frame frame = m_frameQueue.TakeTop();

                            // A frame with a null command list runs nothing but still counts as
                            // executed and is still pooled.
                            if (frame.commands != null)
                            {
                                for (int i = 0; i < frame.commands.Count; ++i)
                                {
                                    // Skill commands are logged with their latency, which is now
                                    // in milliseconds minus the command's sendTime; the seat fills
                                    // the {3} slot.
                                    if (frame.commands[i].GetCommandType() == EFrameCommandType.FireSKill) {
                                        var commandData = frame.commands[i].Serialization();
                                        Logger.LogEx("frameSync", "执行玩家{3}操作帧放技能：{0} {1} 延迟：{2}",
                                        commandData.param1,commandData.param2,
                                        (long)(UnityEngine.Time.realtimeSinceStartup*1000) - commandData.sendTime,
                                        commandData.seat);
                                    }

                                    frame.commands[i].ExecCommand();
                                }
                            }
                            // Releasing the frame also releases its commands to the factory, so no
                            // command may be used after this point.
                            _ReleaseFrameObj(frame);
                            executed = true;
                        }
                        else
                        {
                            _ReleaseFrameObj(m_frameQueue.TakeTop());
                        }
                    }
                    //调用lua相关逻辑
                    if(null != m_onFrameUpdate)
                    {
                        // Lua receives the fixed step, not the real elapsed time, so its logic
                        // advances by the same amount per frame however many frames run in one
                        // call.
                        m_onFrameUpdate.Call<LuaInterface.LuaTable,int>(m_onUpdateParam,m_nServerFrameTimeStep);
                    }
                    uReceiveCanUpMaxFrame--;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 当前客户端帧
        /// </summary>
        /// <returns></returns>
        public int GetCurrentFrame()
        {
            return m_nCurrentFrame;
        }

        /// <summary>
        /// This has no effect unless a subclass overrides it.
        /// </summary>
        public virtual void SendFrameCommand(FrameCommand a_frameCommand)
        {

        }
        #endregion
        //收到服务器消息
        protected virtual void _ReceiveFrames(List<Frame> a_frames)
        {

            // Frames can be added in any order; the queue orders them, and only a higher index
            // than any seen so far raises m_nMaxFrameCount.
            for (int i = 0; i < a_frames.Count; ++i)
            {
                Frame frame = a_frames[i];
                m_frameQueue.Add(frame);
                if (frame.frameIdx > m_nMaxFrameCount)
                    m_nMaxFrameCount = frame.frameIdx;

            }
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

        #region 相关子类
        //帧比较类
        private class FrameComparer : Comparer<Frame>
        {
            public FrameComparer() { }
            public override int Compare(Frame x, Frame y)
            {
                // Returns y minus x on frameIdx, which is the reverse of an ascending comparison
                // by index.
                return y.frameIdx - x.frameIdx;
            }
        }
        #endregion
        #endregion
        protected virtual void _OnFrameStart() { }
        protected virtual void _OnFrameStop() { }
        /// <summary>
        /// 获取一帧对象
        /// </summary>
        /// <returns></returns>
        protected Frame _GetFrameObj() {
            // Frames built by subclasses should come from here so that _ReleaseFrameObj can
            // recycle them.
            return m_framePool.Get();
        }
        /// <summary>
        /// 回收一帧对象
        /// </summary>
        /// <param name="a_frame"></param>
        protected void _ReleaseFrameObj(Frame a_frame) {
            m_framePool.Release(a_frame);
        }
    }
}
