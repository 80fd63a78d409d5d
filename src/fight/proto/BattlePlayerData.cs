/*
 * Describes one match participant as a protobuf message: role id and name strings, a repeated list
 * of Soldier entries, and a seat number. The list is created in the constructor, so it is never
 * null on a new object. Unset strings read as empty and an unset seat reads as 0, and the
 * ShouldSerialize methods tell assigned fields apart from defaults.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using fight.proto;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class BattlePlayerData
    {
        public BattlePlayerData() {Soldiers = new List<Soldier>();}
        
        private string __pbn__roleId;
        [global::ProtoBuf.ProtoMember(1)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
          get { return __pbn__roleId ?? ""; }
          set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() => __pbn__roleId != null;
        public void ResetroleId() => __pbn__roleId = null;
        
        private string __pbn__roleName;
        [global::ProtoBuf.ProtoMember(2)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleName
        {
          get { return __pbn__roleName ?? ""; }
          set { __pbn__roleName = value; }
        }
        public bool ShouldSerializeroleName() => __pbn__roleName != null;
        public void ResetroleName() => __pbn__roleName = null;
        
        [global::ProtoBuf.ProtoMember(3, Name=@"soldier")]
        public List<Soldier> Soldiers { get; private set; }
    
        /// <summary>
        /// Seat 0 is both the unset reading and a possible assigned value, so use
        /// ShouldSerializeSeat to tell them apart.
        /// </summary>
        private int? __pbn__Seat;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Seat
        {
          get { return __pbn__Seat ?? default(int); }
          set { __pbn__Seat = value; }
        }
        public bool ShouldSerializeSeat() => __pbn__Seat != null;
        public void ResetSeat() => __pbn__Seat = null;
    }
}
