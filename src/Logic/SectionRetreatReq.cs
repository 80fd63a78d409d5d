/*
 * SectionRetreatReq carries just a command and a role id, and SectionRetreatRsp just a code. Both
 * use the same nullable-field presence pattern as the other protobuf-net messages in Logic.
 */
using System.Linq;
using System.ComponentModel;
using ProtoBuf;
 
// Generated from: SectionRetreatReq.proto
namespace Logic
{
    [global::ProtoBuf.ProtoContract()]
    public class SectionRetreatReq
    {
        private int? _Cmd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;
        
        /// <summary>
        /// A null or never-assigned role id reads as the empty string but is omitted on encode.
        /// Assigning "" explicitly sends tag 2 with zero length.
        /// </summary>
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
    public class SectionRetreatRsp
    {
        /// <summary>
        /// ResetCode leaves the instance as if tag 1 had never been received.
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
