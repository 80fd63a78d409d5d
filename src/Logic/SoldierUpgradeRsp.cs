/*
 * Holds the reply to a soldier upgrade: a code with presence tracking, plus Soldier and itemInfo
 * message fields that are plain references, omitted when null and left null when absent from the
 * input.
 */
using ProtoBuf;

namespace Logic
{
    [ProtoContract()]
    public class SoldierUpgradeRsp
    {
        private int? __pbn__Code;
        [ProtoMember(1, Name = @"code")]
        public int Code
        {
            get => __pbn__Code == null ? default(int) : __pbn__Code.Value;
            set => __pbn__Code = value;
        }

        public bool ShouldSerializeCode() => __pbn__Code != null;
        public void ResetCode() => __pbn__Code = null;

        [ProtoMember(2, Name = @"soldier")]
        public global::Logic.Soldier Soldier { get; set; }

        [ProtoMember(3)]
        public global::Logic.ItemInfo itemInfo { get; set; }

    }

}
