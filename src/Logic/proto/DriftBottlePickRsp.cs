/*
 * Response holding an integer code at field 1 and, at field 2, an optional DriftBottleInfo.
 */
using ProtoBuf;
namespace logic.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class DriftBottlePickRsp
    {
        private int? __pbn__Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int Code
        {
            get { return __pbn__Code ?? default(int); }
            set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() { return __pbn__Code != null; }
        public void ResetCode() { __pbn__Code = null; }

        /// <summary>
        /// Stays null when field 2 is absent on the wire, so check it before reading any of its
        /// members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"driftBottleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DriftBottleInfo driftBottleInfo { get; set; }
    }
}
