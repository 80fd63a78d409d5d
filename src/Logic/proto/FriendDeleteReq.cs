/*
 * Request carrying an integer cmd plus two role ids, roleId and friendRoleId, as protobuf fields 1
 * to 3; nullable backing fields decide which are written.
 */
using System.ComponentModel;
using ProtoBuf;
namespace logic.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class FriendDeleteReq
    {
        private int? __pbn__Cmd;
        private string __pbn__roleId;
        private string __pbn__friendRoleId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            // roleId and friendRoleId are both strings, so swapping the two values compiles
            // without complaint; only field numbers 2 and 3 tell them apart on the wire.
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() { return __pbn__roleId != null; }
        public void ResetroleId() { __pbn__roleId = null; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"friendRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string friendRoleId
        {
            get { return __pbn__friendRoleId ?? ""; }
            set { __pbn__friendRoleId = value; }
        }
        /// <summary>
        /// Returns false only while friendRoleId is null; ResetfriendRoleId restores that state so
        /// the next write drops field 3.
        /// </summary>
        public bool ShouldSerializefriendRoleId() { return __pbn__friendRoleId != null; }
        public void ResetfriendRoleId() { __pbn__friendRoleId = null; }
    }
}
