/*
 * Describes one soldier as a protobuf message: a string soldierId plus integer configSoldierId,
 * soldierLv and hpPercent. BattlePlayerData uses it as the element type of its soldier list. Unset
 * fields read as empty or 0, and the ShouldSerialize methods tell assigned values apart.
 */
using ProtoBuf;
using System.ComponentModel;
using fight.proto;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class Soldier
    {
        public Soldier() {}

        private string __pbn__soldierId;
        [global::ProtoBuf.ProtoMember(1)]
        [global::System.ComponentModel.DefaultValue("")]
        public string soldierId
        {
          get { return __pbn__soldierId ?? ""; }
          set { __pbn__soldierId = value; }
        }
        public bool ShouldSerializesoldierId() => __pbn__soldierId != null;
        public void ResetsoldierId() => __pbn__soldierId = null;
        
        /// <summary>
        /// configSoldierId is a separate int from the string soldierId, so the two ids are kept and
        /// written independently.
        /// </summary>
        private int? __pbn__configSoldierId;
        [global::ProtoBuf.ProtoMember(2)]
        public int configSoldierId
        {
          get { return __pbn__configSoldierId ?? default(int); }
          set { __pbn__configSoldierId = value; }
        }
        public bool ShouldSerializeconfigSoldierId() => __pbn__configSoldierId != null;
        public void ResetconfigSoldierId() => __pbn__configSoldierId = null;
        
        private int? __pbn__soldierLv;
        [global::ProtoBuf.ProtoMember(3)]
        public int soldierLv
        {
          get { return __pbn__soldierLv ?? default(int); }
          set { __pbn__soldierLv = value; }
        }
        public bool ShouldSerializesoldierLv() => __pbn__soldierLv != null;
        public void ResetsoldierLv() => __pbn__soldierLv = null;
        
        /// <summary>
        /// hpPercent is field 4 here but field 2 in SoldierState, so the two messages cannot share
        /// encoded bytes for it.
        /// </summary>
        private int? __pbn__hpPercent;
        [global::ProtoBuf.ProtoMember(4)]
        public int hpPercent
        {
          get { return __pbn__hpPercent ?? default(int); }
          set { __pbn__hpPercent = value; }
        }
        public bool ShouldSerializehpPercent() => __pbn__hpPercent != null;
        public void ResethpPercent() => __pbn__hpPercent = null;
    }
}
