/*
 * Request with an integer cmd, a role id and the bottle's text content as fields 1 to 3; each is
 * optional and sent only when assigned, and unset strings read back as empty.
 */
using System.ComponentModel;
using ProtoBuf;
namespace logic.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class DriftBottleSendReq
    {
        private int? __pbn__Cmd;
        private string __pbn__roleId;
        private string __pbn__Content;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int Cmd
        {
            // Reading Cmd never throws: a missing value yields 0 from the nullable backing field.
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() { return __pbn__roleId != null; }
        public void ResetroleId() { __pbn__roleId = null; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Content
        {
            // Content goes out as a length-delimited string under tag 1A, so a 3-byte UTF-8 text
            // costs 5 bytes: tag, length 3, then the bytes.
            get { return __pbn__Content ?? ""; }
            set { __pbn__Content = value; }
        }
        public bool ShouldSerializeContent() { return __pbn__Content != null; }
        public void ResetContent() { __pbn__Content = null; }
    }
}
