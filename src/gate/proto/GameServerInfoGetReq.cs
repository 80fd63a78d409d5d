/*
 * Request with an integer cmd and an integer serverType, both optional and written only once
 * assigned; to a reader, an unset serverType looks the same as 0.
 */
using ProtoBuf;
namespace gate.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class GameServerInfoGetReq
    {
        private int? __pbn__Cmd;
        private int? __pbn__serverType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"serverType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int serverType
        {
            // serverType has no range check and any int is sent; for example 2 encodes as tag 10
            // then 02.
            get { return __pbn__serverType ?? default(int); }
            set { __pbn__serverType = value; }
        }
        public bool ShouldSerializeserverType() { return __pbn__serverType != null; }
        public void ResetserverType() { __pbn__serverType = null; }
    }
}
