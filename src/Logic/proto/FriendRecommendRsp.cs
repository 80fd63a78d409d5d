/*
 * Response with an integer code and a repeated list of Logic.RoleInfo entries as field 2.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace logic.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class FriendRecommendRsp
    {
        public FriendRecommendRsp()
        {
            // The list is created here and has a private setter, so protobuf-net appends decoded
            // entries into it and callers add to it rather than replace it; an empty list writes
            // nothing and decodes back empty, not null.
            this.recommendLists = new List<global::Logic.RoleInfo>();
        }

        private int? __pbn__Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int Code
        {
            get { return __pbn__Code ?? default(int); }
            set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() { return __pbn__Code != null; }
        public void ResetCode() { __pbn__Code = null; }

        [global::ProtoBuf.ProtoMember(2, Name=@"recommendList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Logic.RoleInfo> recommendLists { get; private set; }
    }
}
