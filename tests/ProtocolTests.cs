/*
 * Tests the CSPacket protobuf wrapper in three ways. The first round-trips a nested frame-sync
 * response and checks that a long value, unset fields and empty lists come back intact. The second
 * checks that null input gives null or a default value. The third uses reflection to serialize and
 * deserialize a default instance of every concrete [ProtoContract] class in CSPacket's assembly.
 */
using System;
using System.Linq;
using System.Reflection;
using cs;
using fight.proto;
using FrameData = fight.proto.FrameData;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void FrameSyncMessageRoundTripsThroughCSPacket()
        {
            FrameSynchronizationDataRsp rsp = new FrameSynchronizationDataRsp { Cmd = 7, frameSynProcess = 12 };
            FrameData frame = new FrameData { frameId = 3 };
            // 5000000000 is beyond int range, so this checks that sendTime keeps 64 bits; Param2
            // is left unset and must come back as 0.
            frame.frameCmdDatas.Add(new FrameCmdData { Seat = 1, sendTime = 5000000000L, Type = 2, Param1 = -4, Param3 = 9 });
            frame.frameCmdDatas.Add(new FrameCmdData { Seat = 2 });
            rsp.frameDatas.Add(frame);
            rsp.frameDatas.Add(new FrameData { frameId = 4 });

            byte[] generic = CSPacket.Serialize(rsp);
            // The generic and object overloads must produce byte-for-byte identical output.
            Assert.Equal(generic, CSPacket.Serialize((object)rsp));

            FrameSynchronizationDataRsp back = CSPacket.Deserialize<FrameSynchronizationDataRsp>(generic);
            Assert.Equal(7, back.Cmd);
            Assert.Equal(12, back.frameSynProcess);
            Assert.Equal(new[] { 3, 4 }, back.frameDatas.Select(f => f.frameId));
            FrameCmdData cmd = back.frameDatas[0].frameCmdDatas[0];
            Assert.Equal((1, 5000000000L, 2, -4, 0, 9), (cmd.Seat, cmd.sendTime, cmd.Type, cmd.Param1, cmd.Param2, cmd.Param3));
            Assert.False(back.frameDatas[0].frameCmdDatas[1].ShouldSerializeType());
            // Frame 4 had no commands and must come back with an empty collection; Assert.Empty
            // throws on null.
            Assert.Empty(back.frameDatas[1].frameCmdDatas);
        }

        [Fact]
        public void NullInputsGiveNullOrDefault()
        {
            Assert.Null(CSPacket.Serialize<FrameData>(null));
            Assert.Null(CSPacket.Serialize((object)null));
            Assert.Null(CSPacket.Deserialize<FrameData>(null));
            // A value type comes back as its default, 0 for int, instead of null.
            Assert.Equal(0, CSPacket.Deserialize<int>(null));
        }

        [Fact]
        public void EveryMessageContractSerializes()
        {
            Type[] contracts = typeof(CSPacket).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && t.GetCustomAttributes(typeof(ProtoContractAttribute), false).Length > 0)
                .ToArray();
            // Guards against the scan finding few or no contracts, which would let the loop below
            // pass without testing anything.
            Assert.True(contracts.Length > 150);
            // The element type is only known at run time, so the generic Deserialize is closed
            // over each contract with MakeGenericMethod.
            MethodInfo deserialize = typeof(CSPacket).GetMethod("Deserialize");
            foreach (Type t in contracts)
            {
                // Activator.CreateInstance needs a public parameterless constructor, so every
                // contract must have one.
                byte[] data = CSPacket.Serialize(Activator.CreateInstance(t));
                Assert.NotNull(data);
                Assert.IsType(t, deserialize.MakeGenericMethod(t).Invoke(null, new object[] { data }));
            }
        }
    }
}
