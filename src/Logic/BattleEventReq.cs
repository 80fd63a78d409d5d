/*
 * Defines a protobuf-net request/response pair. BattleEventReq carries a command number, a role id
 * and a slot id, and BattleEventRsp carries only a result code. Each value sits in a nullable
 * field so that "unset" and "set to the default" stay distinct. protobuf-net calls the matching
 * ShouldSerialize method to decide whether to write a field, and the Reset method returns it to
 * unset.
 */
using System.Linq;
using System.ComponentModel;
using ProtoBuf;
 
// Generated from: BattleEventReq.proto
namespace Logic
{
    [global::ProtoBuf.ProtoContract()]
    public class BattleEventReq
    {
        /// <summary>
        /// Null means the command was never set. The Cmd getter then reports 0, while
        /// ShouldSerializeCmd keeps tag 1 off the wire.
        /// </summary>
        private int? _Cmd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;
        
        private string __pbn__roleId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() => __pbn__roleId != null;
        public void ResetroleId() => __pbn__roleId = null;
        
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative slot id such as -1 takes ten bytes
        /// rather than one.
        /// </summary>
        private int? __pbn__slotId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"slotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slotId
        {
            get { return __pbn__slotId ?? default(int); }
            set { __pbn__slotId = value; }
        }
        public bool ShouldSerializeslotId() => __pbn__slotId != null;
        public void ResetslotId() => __pbn__slotId = null;
    }
    
    [global::ProtoBuf.ProtoContract()]
    public class BattleEventRsp
    {
        private int? _Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;
    }
}
