/*
 * Response carrying cmd and code at fields 1 and 2, a repeated list of FrameData entries at field
 * 3 and an integer frameSynProcess at field 4. The list is created in the constructor so it is not
 * null after construction, and each scalar is written only after being assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class SendLostFrameDataToClientRsp
    {
        public SendLostFrameDataToClientRsp()
        {
            // protobuf-net adds each decoded frameData entry to this list in wire order; with the
            // private setter callers fill it through Add, and an empty list puts nothing on the
            // wire.
            this.frameDatas = new List<FrameData>();
        }

        private int? __pbn__Cmd;
        private int? __pbn__Code;
        private int? __pbn__frameSynProcess;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Code
        {
            get { return __pbn__Code ?? default(int); }
            set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() { return __pbn__Code != null; }
        public void ResetCode() { __pbn__Code = null; }

        [global::ProtoBuf.ProtoMember(3, Name=@"frameData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FrameData> frameDatas { get; private set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"frameSynProcess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int frameSynProcess
        {
            // frameSynProcess is declared after the list and numbered 4; the order of declarations
            // here has no effect on the encoding, only the field number does.
            get { return __pbn__frameSynProcess ?? default(int); }
            set { __pbn__frameSynProcess = value; }
        }
        public bool ShouldSerializeframeSynProcess() { return __pbn__frameSynProcess != null; }
        public void ResetframeSynProcess() { __pbn__frameSynProcess = null; }
    }
}
