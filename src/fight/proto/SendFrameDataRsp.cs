/*
 * Protobuf reply holding an optional command number and result code, both reading as 0 until
 * assigned, with the usual ShouldSerialize and Reset pair for each.
 */
using ProtoBuf;
using System.ComponentModel;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class SendFrameDataRsp
    {
        public SendFrameDataRsp() {}
        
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
        /// Code is field 2 after cmd, the same layout as FightMatchRsp and ClientLoadCompleteRsp.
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
