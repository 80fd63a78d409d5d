using System;
using System.Collections.Generic;
using cs;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FrameSyncTests : IDisposable
    {
        private readonly LuaState m_lua = new LuaState();
        private readonly List<string> m_listRun = new List<string>();

        private class Command : FrameCommand
        {
            public string name;
            public List<string> log;
            public override EFrameCommandType GetCommandType() { return EFrameCommandType.Invalid; }
            public override void ExecCommand() { log.Add(name); }
        }

        private class Runner : FrameSyncManager
        {
            public void Receive(List<string> a_log, params int[] a_arrIndices)
            {
                List<Frame> frames = new List<Frame>();
                foreach (int index in a_arrIndices)
                {
                    Frame frame = _GetFrameObj();
                    frame.frameIdx = index;
                    frame.commands = new List<FrameCommand> { new Command { name = "f" + index, log = a_log } };
                    frames.Add(frame);
                }
                _ReceiveFrames(frames);
            }
        }

        public FrameSyncTests()
        {
            m_lua.DoString("Param = { log = '' } function OnFrame(p, ms) p.log = p.log .. ms .. ';' end");
        }

        public void Dispose()
        {
            Singleton<FrameCommandFactory>.Destroy();
            m_lua.Dispose();
        }

        private void _Step(IFrameManager a_manager, float a_fSeconds)
        {
            FrameLoop.RunFrame(a_fSeconds);
            a_manager.UpdateFrame((int)(a_fSeconds * 1000));
        }

        [Fact]
        public void ServerFramesRunInOrderAtTheServerStepBehindTheDelay()
        {
            Runner runner = new Runner();
            runner.SetFrameUpdateCallback(m_lua.GetFunction("OnFrame"), m_lua.GetTable("Param"));
            runner.StartFrame(new FrameData());
            runner.Receive(m_listRun, 3, 1, 2);

            _Step(runner, 0.02f);
            Assert.Equal(new[] { "f1" }, m_listRun);
            _Step(runner, 0.02f);
            Assert.Equal(2, runner.GetCurrentFrame());
            _Step(runner, 0.06f);
            _Step(runner, 1f);
            Assert.Equal(new[] { "f1", "f2", "f3" }, m_listRun);
            Assert.Equal(3, runner.GetCurrentFrame());
            Assert.Equal("0;16;16;16;", m_lua.GetTable("Param")["log"]);

            runner.StopFrame();
            runner.Receive(m_listRun, 4);
            _Step(runner, 1f);
            Assert.Equal(3, m_listRun.Count);
        }

        [Fact]
        public void LocalCommandsRunOnceOnTheNextUpdate()
        {
            FrameLocalManager local = new FrameLocalManager();
            local.SetFrameUpdateCallback(m_lua.GetFunction("OnFrame"), m_lua.GetTable("Param"));
            local.SendFrameCommand(new Command { name = "early", log = m_listRun });
            local.UpdateFrame(10);
            Assert.Empty(m_listRun);

            local.StartFrame(new FrameData());
            local.UpdateFrame(10);
            local.SendFrameCommand(new Command { name = "a", log = m_listRun });
            local.SendFrameCommand(new Command { name = "b", log = m_listRun });
            Assert.Equal(new[] { "early" }, m_listRun);
            local.UpdateFrame(33);
            local.UpdateFrame(33);
            Assert.Equal(new[] { "early", "a", "b" }, m_listRun);
            Assert.Equal("10;33;33;", m_lua.GetTable("Param")["log"]);
        }

        [Fact]
        public void FactoryMakesPooledCommandsByType()
        {
            FrameCommandFactory factory = Singleton<FrameCommandFactory>.Get();
            FrameCommandData data = new FrameCommandData { seat = 2, type = (int)EFrameCommandType.FireSKill, param1 = 7 };
            FrameCommand command = factory.Create(data);
            Assert.Equal(EFrameCommandType.FireSKill, command.GetCommandType());
            Assert.Equal(7, command.Serialization().param1);
            factory.Release(command);
            Assert.Same(command, factory.Create(new FrameCommandData { type = (int)EFrameCommandType.FireSKill, param1 = 9 }));
            Assert.Equal(9, command.Serialization().param1);
            using (ConsoleCapture console = new ConsoleCapture())
            {
                Assert.Null(factory.Create(new FrameCommandData { type = 42 }));
                Assert.Contains("42", console.Text);
            }
        }

        [Fact]
        public void CommandTableGivesIdsByName()
        {
            string old = Application.dataPath;
            Application.dataPath = TempAssets.ShippedDataPath;
            try
            {
                JsonBase table = JsonBase.Load();
                Assert.Same(table, JsonBase.Load());
                Assert.Equal(4001, table.GetCmdID("SendFrameDataReq"));
                Assert.Equal(4004, table.GetCmdID("SendLostFrameDataToClientRsp"));
                Assert.Equal(0, table.GetCmdID("Nope"));
            }
            finally
            {
                Application.dataPath = old;
                Singleton<AssetManager>.Destroy();
            }
        }
    }
}
