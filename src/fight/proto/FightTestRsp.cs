/*
 * Protobuf reply with the same single cmd field as FightTestReq, defaulting to 10001 when unset.
 */
using ProtoBuf;
using System.ComponentModel;
using fight.proto;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class FightTestRsp
    {
        public FightTestRsp() {}
        
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, Name=@"cmd")]
        [global::System.ComponentModel.DefaultValue(10001)]
        public int Cmd
        {
          get { return __pbn__Cmd ?? 10001; }
          set { __pbn__Cmd = value; }
        }
        /// <summary>
        /// Reset restores the unset state, after which the getter returns 10001 again and the field
        /// is not written.
        /// </summary>
        public bool ShouldSerializeCmd() => __pbn__Cmd != null;
        public void ResetCmd() => __pbn__Cmd = null;
    }
}
