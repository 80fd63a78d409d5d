/*
 * Carries the reply to a battle result as a protobuf-net contract: scalars such as code, exp,
 * gold, diamond and chapter, an optional redDotTip message, four reward lists and a winner flag.
 * Each scalar keeps a nullable backing field, so the message can tell "never set" apart from zero
 * or false. The public property hides that by reading the default, while the ShouldSerialize… and
 * Reset… pair let protobuf-net and callers test and clear presence. The lists are created in the
 * constructor and have private setters, so they start non-null and callers add to them rather than
 * replace them.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Logic
{
    [ProtoContract()]
    public class BattleResultRsp
    {
        /// <summary>
        /// Null means code was never assigned or has been reset; the field is then left out of the
        /// encoded message, and Code reads 0.
        /// </summary>
        private int? __pbn__Code;
        [ProtoMember(1, Name = @"code")]
        public int Code
        {
            get => __pbn__Code == null ? default(int) : __pbn__Code.Value;
            set => __pbn__Code = value;
        }

        /// <summary>
        /// protobuf-net finds this by naming convention to decide whether to write tag 1; assigning
        /// Code = 0 still makes it true, so an explicit zero counts as present.
        /// </summary>
        public bool ShouldSerializeCode() => __pbn__Code != null;
        /// <summary>
        /// Clears presence so tag 1 is omitted again; Code still reads 0, but ShouldSerializeCode
        /// turns false.
        /// </summary>
        public void ResetCode() => __pbn__Code = null;

        private int? __pbn__Exp;
        [ProtoMember(2, Name = @"exp")]
        public int Exp
        {
            get { return __pbn__Exp == null ? default(int) : __pbn__Exp.Value; }
            set { __pbn__Exp = value; }
        }

        public bool ShouldSerializeExp() { return __pbn__Exp != null; }
        public void ResetExp() { __pbn__Exp = null; }

        private int? __pbn__Gold;
        [ProtoMember(3, Name = @"gold")]
        public int Gold
        {
            get { return __pbn__Gold == null ? default(int) : __pbn__Gold.Value; }
            set { __pbn__Gold = value; }
        }
        public bool ShouldSerializeGold() { return __pbn__Gold != null; }
        public void ResetGold() { __pbn__Gold = null; }

        private int? __pbn__Diamond;
        [ProtoMember(4, Name = @"diamond")]
        public int Diamond
        {
            get { return __pbn__Diamond == null ? default(int) : __pbn__Diamond.Value; }
            set { __pbn__Diamond = value; }
        }
        public bool ShouldSerializeDiamond() { return __pbn__Diamond != null; }
        public void ResetDiamond() { __pbn__Diamond = null; }

        private int? __pbn__Chapter;
        [ProtoMember(5, Name = @"chapter")]
        public int Chapter
        {
            get { return __pbn__Chapter == null ? default(int) : __pbn__Chapter.Value; }
            set { __pbn__Chapter = value; }
        }
        public bool ShouldSerializeChapter() { return __pbn__Chapter != null; }
        public void ResetChapter() { __pbn__Chapter = null; }

        private int? __pbn__getType;
        /// <summary>
        /// No Name is given, so the member name getType is used as the field name for tag 6; tags 7
        /// and 9 below work the same way.
        /// </summary>
        [ProtoMember(6)]
        public int getType
        {
            get { return __pbn__getType == null ? default(int) : __pbn__getType.Value; }
            set { __pbn__getType = value; }
        }
        public bool ShouldSerializegetType() { return __pbn__getType != null; }
        public void ResetgetType() { __pbn__getType = null; }

        private int? __pbn__lastSection;
        [ProtoMember(7)]
        public int lastSection
        {
            get { return __pbn__lastSection == null ? default(int) : __pbn__lastSection.Value; }
            set { __pbn__lastSection = value; }
        }
        public bool ShouldSerializelastSection() { return __pbn__lastSection != null; }
        public void ResetlastSection() { __pbn__lastSection = null; }

        /// <summary>
        /// A plain reference with no presence helper: protobuf-net skips tag 8 when it is null, and
        /// after decoding it stays null if the field was absent, because the constructor does not
        /// create it.
        /// </summary>
        [ProtoMember(8)]
        public global::Logic.RedDotTip redDotTip { get; set; }

        private int? __pbn__selectSection;
        [ProtoMember(9)]
        public int selectSection
        {
            get => __pbn__selectSection == null ? default(int) : __pbn__selectSection.Value;
            set => __pbn__selectSection = value;
        }
        public bool ShouldSerializeselectSection() => __pbn__selectSection != null;
        public void ResetselectSection() => __pbn__selectSection = null;

        /// <summary>
        /// The wire name is singular (slotReward) while the property is plural; tag 10 repeats, so
        /// each ItemInfo is one occurrence of the field, kept in order.
        /// </summary>
        [ProtoMember(10, Name = @"slotReward")]
        public List<global::Logic.ItemInfo> slotRewards { get; private set; }

        [ProtoMember(11, Name = @"relicsList")]
        public List<global::Logic.ItemInfo> relicsLists { get; private set; }

        [ProtoMember(12, Name = @"cardList")]
        public List<global::Logic.CardItemInfo> cardLists { get; private set; }


        [ProtoMember(13, Name = @"sectionClearReward")]
        public List<global::Logic.ItemInfo> sectionClearRewards { get; private set; }

        /// <summary>
        /// Winner set to false is still present and serialized; only an unset or reset field is
        /// omitted, and both of those read as false.
        /// </summary>
        private bool? __pbn__Winner;
        [ProtoMember(14, Name = @"winner")]
        public bool Winner
        {
            get { return __pbn__Winner == null ? default(bool) : __pbn__Winner.Value; }
            set { __pbn__Winner = value; }
        }
        public bool ShouldSerializeWinner() { return __pbn__Winner != null; }
        public void ResetWinner() { __pbn__Winner = null; }

        /// <summary>
        /// Creates all four lists up front because their setters are private; a decoded message
        /// with none of tags 10–13 keeps them empty, not null.
        /// </summary>
        public BattleResultRsp()
        {
            this.slotRewards = new List<global::Logic.ItemInfo>();
            this.relicsLists = new List<global::Logic.ItemInfo>();
            this.cardLists = new List<global::Logic.CardItemInfo>();
            this.sectionClearRewards = new List<global::Logic.ItemInfo>();
        }
    }

}
