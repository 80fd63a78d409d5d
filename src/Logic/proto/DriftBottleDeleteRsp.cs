/*
 * Response with a single integer code at field 1, written only after Code is assigned; a reply
 * without the field decodes to 0, just like an explicit 0.
 */
using ProtoBuf;
namespace logic.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class DriftBottleDeleteRsp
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
    }
}
