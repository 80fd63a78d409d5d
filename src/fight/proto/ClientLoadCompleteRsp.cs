/*
 * Protobuf reply holding a command number and a result code, both optional ints that read as 0
 * until assigned. The ShouldSerialize methods report whether each was set, and the Reset methods
 * clear them back to unset.
 */
using ProtoBuf;
using System.ComponentModel;
using fight.proto;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class ClientLoadCompleteRsp
    {
        public ClientLoadCompleteRsp() {}
        
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, Name=@"cmd")]
        public int Cmd
        {
          get { return __pbn__Cmd ?? default(int); }
          set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() => __pbn__Cmd != null;
        public void ResetCmd() => __pbn__Cmd = null;

        private int? __pbn__Code;
        /// <summary>
        /// Code is field 2 here, after cmd, whereas the mail replies put code at field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Code
        {
          get { return __pbn__Code ?? default(int); }
          set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() => __pbn__Code != null;
        public void ResetCode() => __pbn__Code = null;
    }
}
