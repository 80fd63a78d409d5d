/*
 * Protobuf message pairing a soldierId string with an hpPercent int. These are two of the values
 * Soldier carries, numbered 1 and 2 here instead of 1 and 4, so the bytes of one do not read
 * correctly as the other.
 */
using ProtoBuf;
using System.ComponentModel;
using fight.proto;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class SoldierState
    {
        public SoldierState() {}
        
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
        /// Reads as 0 when unset, and ShouldSerializehpPercent shows whether a 0 was actually
        /// assigned.
        /// </summary>
        private int? __pbn__hpPercent;
        [global::ProtoBuf.ProtoMember(2)]
        public int hpPercent
        {
          get { return __pbn__hpPercent ?? default(int); }
          set { __pbn__hpPercent = value; }
        }
        public bool ShouldSerializehpPercent() => __pbn__hpPercent != null;
        public void ResethpPercent() => __pbn__hpPercent = null;
    }
}
