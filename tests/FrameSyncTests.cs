/*
 * Tests the frame-sync managers. Server frames are fed through a Runner subclass that can call the
 * protected receive path, local commands go through FrameLocalManager, pooled commands through the
 * factory, command ids come from the shipped table, and D2FrameSyncManager runs over a loopback
 * WebSocket through a reconnect. A Lua OnFrame callback appends the milliseconds it is given to
 * Param.log so the tests can check the step each manager reports. Tests that change
 * Application.dataPath restore it and destroy the singletons they touched in finally blocks, so
 * cached state doesn't carry into other tests.
 */
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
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

        /// <summary>
        /// Records its name in a shared list when executed, so tests can check which frames ran, in
        /// what order and how often.
        /// </summary>
        private class Command : FrameCommand
        {
            public string name;
            public List<string> log;
            public override EFrameCommandType GetCommandType() { return EFrameCommandType.Invalid; }
            public override void ExecCommand() { log.Add(name); }
        }

        private class Runner : FrameSyncManager
        {
            /// <summary>
            /// Each index becomes one pooled frame carrying one Command named "f" plus the index.
            /// Order and duplicates are passed through exactly as given.
            /// </summary>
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

        /// <summary>
        /// Runs the engine frame first, then the manager with the same time in whole milliseconds,
        /// so 0.02 s becomes 20.
        /// </summary>
        private void _Step(IFrameManager a_manager, float a_fSeconds)
        {
            FrameLoop.RunFrame(a_fSeconds);
            a_manager.UpdateFrame((int)(a_fSeconds * 1000));
        }

        /// <summary>
        /// Frames 3, 1, 2 and 2 arrive out of order with a duplicate. The first 20 ms step runs
        /// only f1, and the second must return within 5 s even when run on another thread. A late
        /// copy of frame 1 and the duplicate 2 never run twice. The callback gets 0 and then 16 for
        /// each later frame, not the 20, 60 or 1000 ms steps.
        /// </summary>
        [Fact]
        public void ServerFramesRunInOrderAtTheServerStepBehindTheDelay()
        {
            Runner runner = new Runner();
            runner.SetFrameUpdateCallback(m_lua.GetFunction("OnFrame"), m_lua.GetTable("Param"));
            runner.StartFrame(new FrameData());
            runner.Receive(m_listRun, 3, 1, 2, 2);

            _Step(runner, 0.02f);
            Assert.Equal(new[] { "f1" }, m_listRun);
            Assert.True(System.Threading.Tasks.Task.Run(() => _Step(runner, 0.02f)).Wait(5000));
            Assert.Equal(2, runner.GetCurrentFrame());
            runner.Receive(m_listRun, 1);
            _Step(runner, 0.06f);
            _Step(runner, 1f);
            Assert.Equal(new[] { "f1", "f2", "f3" }, m_listRun);
            Assert.Equal(3, runner.GetCurrentFrame());
            Assert.Equal("0;16;16;16;", m_lua.GetTable("Param")["log"]);

            // After StopFrame, newly received frames are not executed.
            runner.StopFrame();
            runner.Receive(m_listRun, 4);
            _Step(runner, 1f);
            Assert.Equal(3, m_listRun.Count);
        }

        /// <summary>
        /// A command sent before StartFrame is held, and an update before the start runs nothing.
        /// The first update after the start runs "early", and a and b, sent afterwards, each run
        /// once within the next two updates. The callback gets each update's own milliseconds, but
        /// only after the start.
        /// </summary>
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

        /// <summary>
        /// Release returns the command to the pool, and the next Create of that type hands back the
        /// same object with the new parameter. An unknown type gives null and writes a console
        /// message naming it.
        /// </summary>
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

        /// <summary>
        /// Load returns the same instance on each call; names missing from the table give 0.
        /// </summary>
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

        /// <summary>
        /// Builds one server frame carrying a single FireSKill command whose Param1 is the frame
        /// index, so each queued frame can be told apart.
        /// </summary>
        private static fight.proto.FrameData _ServerFrame(int a_nIndex)
        {
            fight.proto.FrameData frame = new fight.proto.FrameData { frameId = a_nIndex };
            frame.frameCmdDatas.Add(new fight.proto.FrameCmdData { Seat = 1, Type = (int)EFrameCommandType.FireSKill, Param1 = a_nIndex });
            return frame;
        }

        /// <summary>
        /// Reads the private m_frameQueue count through reflection to see how many frames wait to
        /// be run.
        /// </summary>
        private static int _Queued(FrameSyncManager a_manager)
        {
            object queue = typeof(FrameSyncManager).GetField("m_frameQueue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(a_manager);
            return ((PriorityQueue<Frame>)queue).Count;
        }

        /// <summary>
        /// Each reconnect event is recorded as its name followed by its arguments joined with
        /// commas. The command sent after connecting arrives at the server as base64 text of a
        /// SendFrameDataReq carrying 4001, the battle GUID as uniqueKey, and the command's seat,
        /// type and parameter.
        /// </summary>
        [Fact]
        public void BattleFramesTravelOverTheWebSocketAndSurviveAReconnect()
        {
            string old = Application.dataPath;
            Application.dataPath = TempAssets.ShippedDataPath;
            List<string> events = new List<string>();
            foreach (ED2EventID id in new[] { ED2EventID.FrameSyncNetReconnectStart, ED2EventID.FrameSyncNetReconnectSuccess, ED2EventID.FrameSyncNetReconnectFail })
            {
                Singleton<EventSystem>.Get().AddListener((int)id, (e, args) => events.Add(((ED2EventID)e).ToString() + string.Join(",", args)));
            }
            CSWebSocket ws = Singleton<CSWebSocket>.Get();
            D2FrameSyncManager sync = new D2FrameSyncManager { battleGUID = "b7" };
            try
            {
                using (WsServer server = new WsServer())
                {
                    ws.Connect(server.url);
                    sync.StartFrame(new FrameData());
                    sync.SendFrameCommand(Singleton<FrameCommandFactory>.Get().Create(new FrameCommandData { seat = 2, type = 1, param1 = 5 }));
                    string text;
                    Assert.True(server.received.TryTake(out text, 2000));
                    fight.proto.SendFrameDataReq req = CSPacket.Deserialize<fight.proto.SendFrameDataReq>(Convert.FromBase64String(text));
                    Assert.Equal((4001, "b7", 2, 1, 5), (req.Cmd, req.uniqueKey, req.frameCmdData.Seat, req.frameCmdData.Type, req.frameCmdData.Param1));

                    // Incoming data is handled only when ws.Tick runs, so the test ticks until the
                    // frame is queued and then steps once to run it.
                    fight.proto.FrameSynchronizationDataRsp live = new fight.proto.FrameSynchronizationDataRsp { Cmd = 4002, frameSynProcess = 1 };
                    live.frameDatas.Add(_ServerFrame(1));
                    server.Send(CSPacket.Serialize(live));
                    Net.Until(() => _Queued(sync) == 1, () => ws.Tick(0.02f));
                    _Step(sync, 0.05f);
                    Assert.Equal(1, sync.GetCurrentFrame());

                    // Dropping the server side raises the reconnect-start event. A 0.2 s tick then
                    // leads to a new socket, on which the client asks for lost frames with 4003
                    // and the last frame it processed, 1.
                    WebSocket first = server.socket;
                    server.Drop();
                    Net.Until(() => events.Count == 1, () => ws.Tick(0.02f));
                    ws.Tick(0.2f);
                    Net.Until(() => server.socket != first);
                    Assert.True(server.received.TryTake(out text, 2000));
                    fight.proto.SendLostFrameDataToClientReq lost = CSPacket.Deserialize<fight.proto.SendLostFrameDataToClientReq>(Convert.FromBase64String(text));
                    Assert.Equal((4003, "b7", 1), (lost.Cmd, lost.uniqueKey, lost.frameSynProcess));

                    // A live frame 3 arrives before the resend of frames 2 and 3. After the
                    // success event, whose argument is 0, only two frames are queued, so the
                    // second copy of frame 3 is dropped, and one step reaches frame 3.
                    live = new fight.proto.FrameSynchronizationDataRsp { Cmd = 4002, frameSynProcess = 3 };
                    live.frameDatas.Add(_ServerFrame(3));
                    server.Send(CSPacket.Serialize(live));
                    fight.proto.SendLostFrameDataToClientRsp resent = new fight.proto.SendLostFrameDataToClientRsp { Cmd = 4004, frameSynProcess = 2 };
                    resent.frameDatas.Add(_ServerFrame(2));
                    resent.frameDatas.Add(_ServerFrame(3));
                    server.Send(CSPacket.Serialize(resent));
                    Net.Until(() => events.Count == 2, () => ws.Tick(0.02f));
                    Assert.Equal(2, _Queued(sync));
                    _Step(sync, 0.05f);
                    Assert.Equal(3, sync.GetCurrentFrame());
                }
                // Leaving the using block closes the server, which starts a second reconnect; the
                // four 0.6 s ticks then end it in the fail event.
                Net.Until(() => events.Count == 3, () => ws.Tick(0.02f));
                for (int i = 0; i < 4; i++)
                {
                    ws.Tick(0.6f);
                }
                Assert.Equal(new[] { "FrameSyncNetReconnectStart", "FrameSyncNetReconnectSuccess0", "FrameSyncNetReconnectStart", "FrameSyncNetReconnectFail" }, events);
                sync.StopFrame();
            }
            finally
            {
                Application.dataPath = old;
                Singleton<CSWebSocket>.Destroy();
                Singleton<EventSystem>.Destroy();
                Singleton<AssetManager>.Destroy();
            }
        }
    }
}
