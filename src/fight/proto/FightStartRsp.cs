/*
 * Protobuf message with a single optional command number that reads as 0 until assigned and is
 * written only once it is set.
 */
using ProtoBuf;
using fight.proto;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class FightStartRsp
    {
        public FightStartRsp() {}
        
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, Name=@"cmd")]
        public int Cmd
        {
          get { return __pbn__Cmd ?? default(int); }
          set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() => __pbn__Cmd != null;
        public void ResetCmd() => __pbn__Cmd = null;
    }
}
