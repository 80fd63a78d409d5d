using System;
using System.Collections.Generic;

namespace cs
{
    /// <summary>
    /// A command run in a frame. It carries the data it was created from, which Serialization gives
    /// back for sending.
    /// </summary>
    public abstract class FrameCommand
    {
        protected FrameCommandData m_data;

        public abstract EFrameCommandType GetCommandType();

        public abstract void ExecCommand();

        public FrameCommandData Serialization()
        {
            return m_data;
        }

        internal void _SetData(FrameCommandData a_data)
        {
            m_data = a_data;
        }
    }

    /// <summary>
    /// A seat casting a skill. The skill's effect belongs to the battle logic; the frame managers
    /// log the cast when it runs.
    /// </summary>
    public class FireSkillCommand : FrameCommand
    {
        public override EFrameCommandType GetCommandType()
        {
            return EFrameCommandType.FireSKill;
        }

        public override void ExecCommand()
        {
        }
    }

    /// <summary>
    /// Makes the command for a FrameCommandData's type, reusing released commands of that type.
    /// </summary>
    public class FrameCommandFactory : Singleton<FrameCommandFactory>
    {
        private Dictionary<Type, Stack<FrameCommand>> m_dictPool = new Dictionary<Type, Stack<FrameCommand>>();

        /// <summary>
        /// Null, with an error logged, for a type that has no command.
        /// </summary>
        public FrameCommand Create(FrameCommandData a_data)
        {
            Type type;
            switch ((EFrameCommandType)a_data.type)
            {
                case EFrameCommandType.FireSKill:
                    type = typeof(FireSkillCommand);
                    break;
                default:
                    Logger.Error("未知的帧命令类型：{0}", a_data.type);
                    return null;
            }

            Stack<FrameCommand> pool = _GetPool(type);
            FrameCommand command = pool.Count > 0 ? pool.Pop() : (FrameCommand)Activator.CreateInstance(type);
            command._SetData(a_data);
            return command;
        }

        public void Release(FrameCommand a_command)
        {
            if (a_command != null)
            {
                _GetPool(a_command.GetType()).Push(a_command);
            }
        }

        private Stack<FrameCommand> _GetPool(Type a_type)
        {
            Stack<FrameCommand> pool;
            if (!m_dictPool.TryGetValue(a_type, out pool))
            {
                pool = new Stack<FrameCommand>();
                m_dictPool.Add(a_type, pool);
            }
            return pool;
        }
    }
}
