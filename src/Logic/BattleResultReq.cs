/*
 * BattleResultReq is a protobuf-net message with four scalar or string fields and two repeated
 * fields of nested messages. Scalar presence is tracked through nullable backing fields and their
 * ShouldSerialize/Reset pairs. The lists start empty and grow as entries are decoded.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using ProtoBuf;
 
// Generated from: BattleResultReq.proto
namespace Logic
{
    [global::ProtoBuf.ProtoContract()]
    public class BattleResultReq
    {
        /// <summary>
        /// Wire tags, not declaration order, decide the encoding, so these lists keep tags 5 and 6
        /// even though they are declared first. The properties are get-only, so callers fill the
        /// existing list instead of replacing it. An empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"soldierInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Logic.SoldierInfo> soldierInfoes { get; } = new global::System.Collections.Generic.List<global::Logic.SoldierInfo>();
        
        [global::ProtoBuf.ProtoMember(6, Name=@"cardInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Logic.CardItemInfo> cardInfoLists { get; } = new global::System.Collections.Generic.List<global::Logic.CardItemInfo>();

        private int? _Cmd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;
        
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
        
        private int? __pbn__slotId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"slotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slotId
        {
            get { return __pbn__slotId ?? default(int); }
            set { __pbn__slotId = value; }
        }
        public bool ShouldSerializeslotId() => __pbn__slotId != null;
        public void ResetslotId() => __pbn__slotId = null;
        
        /// <summary>
        /// Because the backing field is nullable, an explicit false is still sent
        /// (ShouldSerializeWinner returns true). An unset value reads as false but is omitted.
        /// </summary>
        private bool? __pbn__Winner;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"winner", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Winner
        {
            get { return __pbn__Winner ?? default(bool); }
            set { __pbn__Winner = value; }
        }
        public bool ShouldSerializeWinner() => __pbn__Winner != null;
        public void ResetWinner() => __pbn__Winner = null;
    }
    
}
