namespace cs
{
    /// <summary>
    /// 游戏状态类基类
    /// 游戏流程全部采用状态机实现
    /// </summary>
    public abstract class GameState : IUpdate
    {
        //获取状态名称
        public abstract string GetName();

        /// <summary>
        /// 进入状态
        /// </summary>
        /// <param name="a_preState">上一个状态</param>
        /// <returns>true代表进入状态成功，false代表进入状态失败，不能继续处理</returns>
        public virtual bool OnEnterState(GameState a_preState)
        {
            // Defaults to false, which by the contract above means the transition cannot go on. A
            // state that can be entered must override this.
            return false;
        }

        /// <summary>
        /// 退出当前状态
        /// </summary>
        /// <param name="a_nextState">下一个状态</param>
        /// <returns>true代表离开成功，false代表离开失败，不能继续处理</returns>
        public virtual bool OnLeaveState(GameState a_nextState)
        {
            // Defaults to false, so leaving also fails unless a subclass overrides it.
            return false;
        }

        /// <summary>
        /// Default no-op hooks for client activation changes.
        /// </summary>
        public virtual void OnClientActived()
        {
        }

        public virtual void OnClientDeactived()
        {
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="a_fElapsed">两帧的时间</param>
        public virtual void Tick(float a_fElapsed)
        {
        }
    }
}
