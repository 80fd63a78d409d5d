/*
 * LineupSaveReq sends a command, a role id and a repeated list of soldier id strings under
 * protobuf-net, and LineupSaveRsp returns a result code. Scalar presence follows the
 * nullable-field pattern with ShouldSerialize and Reset methods.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using ProtoBuf;
 
// Generated from: LineupSaveReq.proto
namespace Logic
{
    [global::ProtoBuf.ProtoContract()]
    public class LineupSaveReq
    {
        /// <summary>
        /// Each string becomes its own tag-3 entry, in list order. The list is get-only and starts
        /// empty, so with no ids tag 3 is simply absent rather than sent as an empty list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"soldierIdList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> soldierIdLists { get; } = new global::System.Collections.Generic.List<string>();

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
    }
    
    [global::ProtoBuf.ProtoContract()]
    public class LineupSaveRsp
    {
        /// <summary>
        /// A response whose code was never set decodes to Code 0, the same value as an explicit 0.
        /// </summary>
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
