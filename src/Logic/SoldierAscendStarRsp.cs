/*
 * Holds the reply to a soldier ascend-star request: a code, a gold amount and a list of ItemInfo
 * entries. Code and gold use nullable backing fields, so unset values are omitted and read as 0.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Logic
{
    [ProtoContract()]
    public class SoldierAscendStarRsp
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

        private int? __pbn__Gold;
        [ProtoMember(2, Name = @"gold")]
        public int Gold
        {
            get { return __pbn__Gold == null ? default(int) : __pbn__Gold.Value; }
            set { __pbn__Gold = value; }
        }
        public bool ShouldSerializeGold() { return __pbn__Gold != null; }
        public void ResetGold() { __pbn__Gold = null; }

        /// <summary>
        /// Repeated tag 3 is named itemInfo on the wire; the list is created in the constructor,
        /// and its private setter keeps that instance in place.
        /// </summary>
        [ProtoMember(3, Name = @"itemInfo")]
        public List<global::Logic.ItemInfo> itemInfoes { get; private set; }

        public SoldierAscendStarRsp()
        {
            this.itemInfoes = new List<global::Logic.ItemInfo>();
        }
    }
}
