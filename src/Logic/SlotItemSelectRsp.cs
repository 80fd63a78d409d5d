/*
 * Holds the reply to a slot-item selection: one code field at tag 1, nullable underneath, so it is
 * encoded only after being set and reads 0 otherwise.
 */
using ProtoBuf;

namespace Logic
{
    [ProtoContract()]
    public class SlotItemSelectRsp
    {
        private int? __pbn__Code;
        [ProtoMember(1, Name = @"code")]
        public int Code
        {
            get { return __pbn__Code == null ? default(int) : __pbn__Code.Value; }
            set { __pbn__Code = value; }
        }

        public bool ShouldSerializeCode() { return __pbn__Code != null; }
        public void ResetCode() { __pbn__Code = null; }
    }

}
