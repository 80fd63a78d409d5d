/*
 * Fight-end response with cmd at field 1 and code at field 2, unlike the logic and gate responses,
 * which put code at field 1.
 */
using System.ComponentModel;
using ProtoBuf;
namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class FightEndRsp
    {
        private int? __pbn__Cmd;
        private int? __pbn__Code;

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
            // Reads 0 both when unset and when 0 was sent, so a zero Code alone does not show
            // whether field 2 arrived; ShouldSerializeCode does.
            get { return __pbn__Code ?? default(int); }
            set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() { return __pbn__Code != null; }
        public void ResetCode() { __pbn__Code = null; }
    }
}
