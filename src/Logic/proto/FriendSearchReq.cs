/*
 * Request carrying an integer cmd and one string, uniqueFlag, as protobuf fields 1 and 2, each
 * written only after being assigned.
 */
using System.ComponentModel;
using ProtoBuf;
namespace logic.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class FriendSearchReq
    {
        private int? __pbn__Cmd;
        private string __pbn__uniqueFlag;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uniqueFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string uniqueFlag
        {
            // An unset uniqueFlag reads as empty and is not sent; ShouldSerializeuniqueFlag is the
            // only way to tell that from an empty value that was sent.
            get { return __pbn__uniqueFlag ?? ""; }
            set { __pbn__uniqueFlag = value; }
        }
        public bool ShouldSerializeuniqueFlag() { return __pbn__uniqueFlag != null; }
        public void ResetuniqueFlag() { __pbn__uniqueFlag = null; }
    }
}
