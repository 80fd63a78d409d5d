/*
 * Declares three protobuf-net contracts. DramaEventOptionReq carries an event id and a select id
 * together with the command, role and slot fields. SoldierInfo holds a soldier id, a list of
 * BuffInfo entries and an hpPercent value. DramaEventOptionRsp returns a code, gold, a getType
 * value and a slot status, plus lists of buffs, relics, cards and soldiers. Scalars use nullable
 * backing fields with ShouldSerialize and Reset methods, so a zero or an empty string is still
 * sent once it has been assigned.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using ProtoBuf;
 
// Generated from: DramaEventOptionReq.proto
namespace Logic
{
    [global::ProtoBuf.ProtoContract()]
    public class DramaEventOptionReq
    {
        private int? _Cmd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;
        
        /// <summary>
        /// DefaultValue("") matches what the getter returns when the field is null. Assigning null
        /// through the setter puts the field back to unset, just like ResetroleId.
        /// </summary>
        private string __pbn__roleId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() => __pbn__roleId != null;
        public void ResetroleId() => __pbn__roleId = null;
        
        private int? __pbn__eventId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int eventId
        {
            get { return __pbn__eventId ?? default(int); }
            set { __pbn__eventId = value; }
        }
        public bool ShouldSerializeeventId() => __pbn__eventId != null;
        public void ReseteventId() => __pbn__eventId = null;
        
        /// <summary>
        /// Example: setting selectId = 0 stores 0, so ShouldSerializeselectId returns true and tag
        /// 4 is written with value 0. After ResetselectId the property still reads 0, but the tag
        /// is omitted.
        /// </summary>
        private int? __pbn__selectId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"selectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selectId
        {
            get { return __pbn__selectId ?? default(int); }
            set { __pbn__selectId = value; }
        }
        public bool ShouldSerializeselectId() => __pbn__selectId != null;
        public void ResetselectId() => __pbn__selectId = null;
        
        private int? __pbn__slotId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"slotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slotId
        {
            get { return __pbn__slotId ?? default(int); }
            set { __pbn__slotId = value; }
        }
        public bool ShouldSerializeslotId() => __pbn__slotId != null;
        public void ResetslotId() => __pbn__slotId = null;
    }
    
    /// <summary>
    /// Used as the entry type of lists in both DramaEventOptionRsp and BattleResultReq, so changing
    /// its tags changes both messages. Each entry is encoded as its own length-delimited
    /// sub-message.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SoldierInfo
    {
        private string __pbn__soldierId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"soldierId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string soldierId
        {
            get { return __pbn__soldierId ?? ""; }
            set { __pbn__soldierId = value; }
        }
        public bool ShouldSerializesoldierId() => __pbn__soldierId != null;
        public void ResetsoldierId() => __pbn__soldierId = null;
        
        /// <summary>
        /// The list is get-only and starts empty. Decoding appends each buffInfo entry in arrival
        /// order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"buffInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Logic.BuffInfo> buffInfoes { get; } = new global::System.Collections.Generic.List<global::Logic.BuffInfo>();
        
        /// <summary>
        /// The getter gives 0 both when the field was never sent and when 0 was sent. On a local
        /// instance, ShouldSerializehpPercent is the only way to tell these apart.
        /// </summary>
        private int? __pbn__hpPercent;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hpPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hpPercent
        {
            get { return __pbn__hpPercent ?? default(int); }
            set { __pbn__hpPercent = value; }
        }
        public bool ShouldSerializehpPercent() => __pbn__hpPercent != null;
        public void ResethpPercent() => __pbn__hpPercent = null;
    }
    
    [global::ProtoBuf.ProtoContract()]
    public class DramaEventOptionRsp
    {
        private int? _Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;
        
        private int? __pbn__Gold;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Gold
        {
            get { return __pbn__Gold ?? default(int); }
            set { __pbn__Gold = value; }
        }
        public bool ShouldSerializeGold() => __pbn__Gold != null;
        public void ResetGold() => __pbn__Gold = null;
        
        private int? __pbn__getType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"getType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int getType
        {
            get { return __pbn__getType ?? default(int); }
            set { __pbn__getType = value; }
        }
        public bool ShouldSerializegetType() => __pbn__getType != null;
        public void ResetgetType() => __pbn__getType = null;
        
        /// <summary>
        /// This backing field uses the _ prefix rather than __pbn__. That does not matter on the
        /// wire, because protobuf-net pairs ShouldSerializeslotStatus and ResetslotStatus with the
        /// property name slotStatus, not the field name.
        /// </summary>
        private int? _slotStatus;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"slotStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slotStatus
        {
            get { return _slotStatus ?? default(int); }
            set { _slotStatus = value; }
        }
        public bool ShouldSerializeslotStatus() => _slotStatus != null;
        public void ResetslotStatus() => _slotStatus = null;
        
        /// <summary>
        /// Tags 5, 6, 8 and 9 are repeated fields. No member uses tag 7, so a field 7 arriving from
        /// a peer maps to no property of this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"buffList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Logic.BuffInfo> buffLists { get; } = new global::System.Collections.Generic.List<global::Logic.BuffInfo>();
        
        [global::ProtoBuf.ProtoMember(6, Name=@"relicsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Logic.ItemInfo> relicsLists { get; } = new global::System.Collections.Generic.List<global::Logic.ItemInfo>();
        
        [global::ProtoBuf.ProtoMember(8, Name=@"cardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Logic.CardItemInfo> cardLists { get; } = new global::System.Collections.Generic.List<global::Logic.CardItemInfo>();
        
        /// <summary>
        /// Entries reuse SoldierInfo, so each soldier carries its own buff list one level deeper.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name=@"soldierInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Logic.SoldierInfo> soldierInfoes { get; } = new global::System.Collections.Generic.List<global::Logic.SoldierInfo>();
    }
    
}
