/*
 * Protobuf request with a single cmd field that reads as 10001 until assigned, matching its
 * DefaultValue attribute.
 */
using ProtoBuf;
using System.ComponentModel;
using fight.proto;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class FightTestReq
    {
        public FightTestReq() {}
        
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, Name=@"cmd")]
        [global::System.ComponentModel.DefaultValue(10001)]
        public int Cmd
        {
          get { return __pbn__Cmd ?? 10001; }
          set { __pbn__Cmd = value; }
        }
        /// <summary>
        /// Presence comes from the null check, not from comparing to 10001, so an explicitly
        /// assigned 10001 is still written.
        /// </summary>
        public bool ShouldSerializeCmd() => __pbn__Cmd != null;
        public void ResetCmd() => __pbn__Cmd = null;
    }
}
