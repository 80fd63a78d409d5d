/*
 * Carries the reply to an infinite-section battle result as a protobuf-net contract: code,
 * getType, stratumIndex, selectSection, three reward lists and the winner flag. It resembles
 * BattleResultRsp but numbers its tags from 1 on its own, so the same names sit on different tags
 * (winner is 8 here and 14 there), and the two types are not interchangeable on the wire. Each
 * scalar pairs a nullable field with ShouldSerialize…/Reset…, so unset values are omitted and read
 * as 0 or false.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Logic
{
    [ProtoContract()]
    public class InfiniteSectionBattleResultRsp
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

        private int? __pbn__getType;
        /// <summary>
        /// Tag 2 has no Name, so the member name getType serves as the field name; in
        /// BattleResultRsp the same name is on tag 6.
        /// </summary>
        [ProtoMember(2)]
        public int getType
        {
            get { return __pbn__getType == null ? default(int) : __pbn__getType.Value; }
            set { __pbn__getType = value; }
        }
        public bool ShouldSerializegetType() { return __pbn__getType != null; }
        public void ResetgetType() { __pbn__getType = null; }

        private int? __pbn__stratumIndex;
        [ProtoMember(3)]
        public int stratumIndex
        {
            get => __pbn__stratumIndex == null ? default(int) : __pbn__stratumIndex.Value;
            set => __pbn__stratumIndex = value;
        }
        public bool ShouldSerializestratumIndex() => __pbn__stratumIndex != null;
        public void ResetstratumIndex() => __pbn__stratumIndex = null;

        private int? __pbn__selectSection;
        [ProtoMember(4)]
        public int selectSection
        {
            get => __pbn__selectSection == null ? default(int) : __pbn__selectSection.Value;
            set => __pbn__selectSection = value;
        }
        public bool ShouldSerializeselectSection() => __pbn__selectSection != null;
        public void ResetselectSection() => __pbn__selectSection = null;

        /// <summary>
        /// Repeated tag 5 reuses the singular wire name slotReward; the list holds every occurrence
        /// in the order it was read.
        /// </summary>
        [ProtoMember(5, Name = @"slotReward")]
        public List<global::Logic.ItemInfo> slotRewards { get; private set; }

        [ProtoMember(6, Name = @"relicsList")]
        public List<global::Logic.ItemInfo> relicsLists { get; private set; }

        [ProtoMember(7, Name = @"cardList")]
        public List<global::Logic.CardItemInfo> cardLists { get; private set; }

        private bool? __pbn__Winner;
        [ProtoMember(8, Name = @"winner")]
        public bool Winner
        {
            get { return __pbn__Winner == null ? default(bool) : __pbn__Winner.Value; }
            set { __pbn__Winner = value; }
        }
        public bool ShouldSerializeWinner() { return __pbn__Winner != null; }
        public void ResetWinner() { __pbn__Winner = null; }

        /// <summary>
        /// Only three lists exist here, with no sectionClearReward; the constructor makes each one
        /// non-null, because the private setters leave callers no other way to supply them.
        /// </summary>
        public InfiniteSectionBattleResultRsp()
        {
            this.slotRewards = new List<global::Logic.ItemInfo>();
            this.relicsLists = new List<global::Logic.ItemInfo>();
            this.cardLists = new List<global::Logic.CardItemInfo>();
        }
    }

}
