/*
 * Describes the request sent with the outcome of an infinite-section battle, as a protobuf-net
 * contract: a cmd number, a role id, the winner flag, a slot id, and lists of soldiers and card
 * infos. The scalars and the string use nullable backing fields with ShouldSerialize…/Reset…
 * pairs, so unset fields stay off the wire while the properties read 0, false or an empty string.
 */
using ProtoBuf;
using System.ComponentModel;
using System.Collections.Generic;

namespace Logic
{
    [ProtoContract()]
    public class InfiniteSectionBattleResultReq
    {
        private int? __pbn__Cmd;
        [ProtoMember(1, Name = @"cmd")]
        public int Cmd
        {
            get => __pbn__Cmd == null ? default(int) : __pbn__Cmd.Value;
            set => __pbn__Cmd = value;
        }
        public bool ShouldSerializeCmd() => __pbn__Cmd != null;
        public void ResetCmd() => __pbn__Cmd = null;

        private string __pbn__roleId;
        [ProtoMember(2), DefaultValue("")]
        public string roleId
        {
            // An unset roleId reads as an empty string, which matches DefaultValue(""); presence
            // is judged by the backing field being null, not by the value, so
            // ShouldSerializeroleId is true after assigning "".
            get => __pbn__roleId ?? "";
            set => __pbn__roleId = value;
        }
        public bool ShouldSerializeroleId() => __pbn__roleId != null;
        public void ResetroleId() => __pbn__roleId = null;
        private bool? __pbn__Winner;
        [ProtoMember(3, Name = @"winner")]
        public bool Winner
        {
            get { return __pbn__Winner == null ? default(bool) : __pbn__Winner.Value; }
            set { __pbn__Winner = value; }
        }
        public bool ShouldSerializeWinner() { return __pbn__Winner != null; }
        public void ResetWinner() { __pbn__Winner = null; }

        private int? __pbn__slotId;
        [ProtoMember(4)]
        public int slotId
        {
            get => __pbn__slotId == null ? default(int) : __pbn__slotId.Value;
            set => __pbn__slotId = value;
        }
        public bool ShouldSerializeslotId() => __pbn__slotId != null;
        public void ResetslotId() => __pbn__slotId = null;

        [ProtoMember(5, Name = @"soldierList")]
        public List<global::Logic.SoldierInfo> soldierLists { get; private set; }

        [ProtoMember(6, Name = @"cardInfoList")]
        public List<global::Logic.CardItemInfo> cardInfoLists { get; private set; }

        /// <summary>
        /// Both lists start empty because their setters are private; callers add soldiers and card
        /// infos to these same instances.
        /// </summary>
        public InfiniteSectionBattleResultReq()
        {
            this.soldierLists = new List<global::Logic.SoldierInfo>();
            this.cardInfoLists = new List<global::Logic.CardItemInfo>();
        }
    }

}
