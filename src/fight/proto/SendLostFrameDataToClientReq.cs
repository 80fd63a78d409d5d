/*
 * Request message with an integer cmd, a string uniqueKey, an integer frameSynProcess and a string
 * roleId as fields 1 to 4. Each value sits in a nullable backing field, so only assigned ones are
 * written and unset ones read back as 0 or empty. Its response type reuses frameSynProcess but at
 * field 4 rather than 3.
 */
using System.ComponentModel;
using ProtoBuf;
namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class SendLostFrameDataToClientReq
    {
        private int? __pbn__Cmd;
        private string __pbn__uniqueKey;
        /// <summary>
        /// frameSynProcess is field 3 here but field 4 in the response; the numbers, not the shared
        /// name, tie each value to its slot on the wire.
        /// </summary>
        private int? __pbn__frameSynProcess;
        private string __pbn__roleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uniqueKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string uniqueKey
        {
            get { return __pbn__uniqueKey ?? ""; }
            set { __pbn__uniqueKey = value; }
        }
        public bool ShouldSerializeuniqueKey() { return __pbn__uniqueKey != null; }
        public void ResetuniqueKey() { __pbn__uniqueKey = null; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"frameSynProcess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int frameSynProcess
        {
            // Unset and 0 both read as 0, so a caller that means to send 0 must still assign it
            // for field 3 to be written.
            get { return __pbn__frameSynProcess ?? default(int); }
            set { __pbn__frameSynProcess = value; }
        }
        public bool ShouldSerializeframeSynProcess() { return __pbn__frameSynProcess != null; }
        public void ResetframeSynProcess() { __pbn__frameSynProcess = null; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() { return __pbn__roleId != null; }
        public void ResetroleId() { __pbn__roleId = null; }
    }
}
