/*
 * Protobuf message carrying a command number, a result code, the list of BattlePlayerData for the
 * participants and an integer randomNum. The player list is created in the constructor and has a
 * private setter, so it can be filled but not replaced.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using fight.proto;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class BroadFightMatchInfoRsp
    {
        public BroadFightMatchInfoRsp() {battlePlayers = new List<BattlePlayerData>();}
        
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, Name=@"cmd")]
        public int Cmd
        {
          get { return __pbn__Cmd ?? default(int); }
          set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() => __pbn__Cmd != null;
        public void ResetCmd() => __pbn__Cmd = null;

        private int? __pbn__Code;
        /// <summary>
        /// The DefaultValue attribute and the getter agree on 0, so an unassigned code and a zero
        /// code read the same; only ShouldSerializeCode distinguishes them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Code
        {
          get { return __pbn__Code ?? default(int); }
          set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() => __pbn__Code != null;
        public void ResetCode() => __pbn__Code = null;
        
        [global::ProtoBuf.ProtoMember(3)]
        public List<BattlePlayerData> battlePlayers { get; private set; }
        
        /// <summary>
        /// Field 4 has no Name, so the contract labels it by the property name.
        /// </summary>
        private int? __pbn__randomNum;
        [global::ProtoBuf.ProtoMember(4)]
        public int randomNum
        {
          get { return __pbn__randomNum ?? default(int); }
          set { __pbn__randomNum = value; }
        }
        public bool ShouldSerializerandomNum() => __pbn__randomNum != null;
        public void ResetrandomNum() => __pbn__randomNum = null;
    }
}
