using System.Collections.Generic;

namespace cs
{
    /// <summary>
    /// The game's state machine. States are registered by name; a switch leaves the current state
    /// and enters the new one, and only the current state is ticked.
    /// </summary>
    public class GameStateManager : Singleton<GameStateManager>, IUpdate
    {
        private Dictionary<string, GameState> m_dictStates = new Dictionary<string, GameState>();
        private GameState m_currentState = null;

        public GameState currentState
        {
            get { return m_currentState; }
        }

        public void RegisterState(GameState a_state)
        {
            m_dictStates[a_state.GetName()] = a_state;
        }

        /// <summary>
        /// False when no state has that name or the current state refuses to leave (both leave the
        /// current state in place), or when the new state refuses to enter (then no state is
        /// current). A switch that completes sends EEventID.GameStateChanged with the two names.
        /// </summary>
        public bool SetCurrentState(string a_strName)
        {
            GameState nextState;
            if (!m_dictStates.TryGetValue(a_strName, out nextState))
            {
                Logger.Error("游戏状态{0}未注册", a_strName);
                return false;
            }

            GameState preState = m_currentState;
            if (preState != null && !preState.OnLeaveState(nextState))
            {
                return false;
            }

            m_currentState = null;
            if (!nextState.OnEnterState(preState))
            {
                Logger.Error("进入游戏状态{0}失败", a_strName);
                return false;
            }
            m_currentState = nextState;

            Singleton<EventSystem>.Get().SendEventImmediate((int)EEventID.GameStateChanged, preState != null ? preState.GetName() : string.Empty, a_strName);
            return true;
        }

        public void Tick(float a_fElapsed)
        {
            if (m_currentState != null)
            {
                m_currentState.Tick(a_fElapsed);
            }
        }
    }
}
