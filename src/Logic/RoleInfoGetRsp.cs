/*
 * Declares two protobuf-net message groups. The RoleInfoGetRsp reply nests a RoleInfo message and
 * a repeated Lineup list alongside its code. The ShieldPushFunctionReq/Rsp pair sends a command, a
 * boolean status and a role id, and gets back a code. All scalars keep nullable backing fields
 * with ShouldSerialize and Reset methods for presence. The file also holds an internal cs.sample
 * class of int auto-properties named after other messages; it carries no ProtoContract attribute.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using ProtoBuf;
 
// Generated from: RoleInfoGetRsp.proto
namespace Logic
{
    [global::ProtoBuf.ProtoContract()]
    public class RoleInfoGetRsp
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

        
        /// <summary>
        /// A nested message has no ShouldSerialize method. It is left null when tag 2 is absent on
        /// decode and skipped when null on encode, so callers must check roleInfo for null before
        /// reading it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::Logic.RoleInfo roleInfo { get; set; } 
        
        /// <summary>
        /// Repeated tag 3. Decoding appends Lineup entries in arrival order to this get-only list,
        /// which stays empty when none arrive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"lineupPVE", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Logic.Lineup> lineupPVEs { get; } = new global::System.Collections.Generic.List<global::Logic.Lineup>();
    }
    [global::ProtoBuf.ProtoContract()]
    public class ShieldPushFunctionReq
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
        /// Nullable so that an explicit false is transmitted. The Status getter alone cannot tell
        /// false from unset, but ShouldSerializeStatus can.
        /// </summary>
        private bool? _Status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Status
        {
            get { return _Status ?? default(bool); }
            set { _Status = value; }
        }
        public bool ShouldSerializeStatus() => _Status != null;
        public void ResetStatus() => _Status = null;
        
        /// <summary>
        /// Here roleId is tag 3, not tag 2 as in the other request messages, because Status
        /// occupies tag 2. Code copied between these classes must keep each class's own tags.
        /// </summary>
        private string __pbn__roleId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() => __pbn__roleId != null;
        public void ResetroleId() => __pbn__roleId = null;
    }
    
    [global::ProtoBuf.ProtoContract()]
    public class ShieldPushFunctionRsp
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
    }
    
}

namespace cs
{
    /// <summary>
    /// Every property is a plain int auto-property starting at 0, with no ProtoMember attribute and
    /// no presence tracking.
    /// </summary>
    internal class sample {
        public int LogoutRsp {get;set;}
        public int FightTestReq {get;set;}
        public int GameServerInfoGetReq {get;set;}
        public int FrameSynchronizationDataRsp {get;set;}
        public int FightMatchRsp {get;set;}
        public int TokenRefreshReq {get;set;}
        public int RegisterRsp {get;set;}
        public int SendFrameDataReq {get;set;}
        public int GameServerInfoGetRsp {get;set;}
        public int ClientLoadCompleteReq {get;set;}
        public int LoginRsp {get;set;}
        public int LoginDataGetRsp {get;set;}
        public int CommonRsp {get;set;}
        public int CancelFightMatchReq {get;set;}
        public int SendLostFrameDataToClientReq {get;set;}
        public int SendLostFrameDataToClientRsp {get;set;}
        public int FightTestRsp {get;set;}
        public int LogoutReq {get;set;}
        public int FightStartRsp {get;set;}
        public int SoldierUpgradeReq {get;set;}
        public int LoginDataGetReq {get;set;}
        public int TokenRefreshRsp {get;set;}
        public int SoldierUpgradeRsp {get;set;}
        public int LoginReq {get;set;}
        public int RegisterReq {get;set;}
        public int FightEndReq {get;set;}
        public int FightMatchReq {get;set;}
        public int CancelFightMatchRsp {get;set;}
    }
}
