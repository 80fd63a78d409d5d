/*
 * Defines protobuf-net contracts in the Logic namespace for task progress, dispatched tasks,
 * per-card counters and fight reconnection details. DispatchTaskInfo here matches the Dispatch
 * namespace type tag for tag and reuses Dispatch.ItemInfo for rewards, so bytes written by either
 * decode into the other. Scalar members keep nullable backing fields behind getters that default
 * to 0, false or "", with ShouldSerialize and Reset methods for presence.
 */
using System.Collections.Generic;

namespace Logic{
    [global::ProtoBuf.ProtoContract()]
    public class TaskInfo
    {
        private int? __pbn__taskId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskId
        {
            get { return __pbn__taskId ?? default(int); }
            set { __pbn__taskId = value; }
        }
        public bool ShouldSerializetaskId() { return __pbn__taskId != null; }
        public void ResettaskId() { __pbn__taskId = null; }

        /// <summary>
        /// completeCount has no upper bound here and is not compared with any target count.
        /// </summary>
        private int? __pbn__completeCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"completeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int completeCount
        {
            get { return __pbn__completeCount ?? default(int); }
            set { __pbn__completeCount = value; }
        }
        public bool ShouldSerializecompleteCount() { return __pbn__completeCount != null; }
        public void ResetcompleteCount() { __pbn__completeCount = null; }

        /// <summary>
        /// bool? lets an unset getReward stay off the wire. The getter then returns false, the same
        /// as an explicit false, so only ShouldSerializegetReward tells a sent false from an absent
        /// one.
        /// </summary>
        private bool? __pbn__getReward;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"getReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool getReward
        {
            get { return __pbn__getReward ?? default(bool); }
            set { __pbn__getReward = value; }
        }
        public bool ShouldSerializegetReward() { return __pbn__getReward != null; }
        public void ResetgetReward() { __pbn__getReward = null; }
    }
    
    /// <summary>
    /// Shares its name with Dispatch.DispatchTaskInfo but is a distinct type. Code that imports
    /// both namespaces must qualify the name, and values move between the two only by copying or
    /// re-serializing.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class DispatchTaskInfo
    {
        private string __pbn__taskId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string taskId
        {
            get { return __pbn__taskId ?? ""; }
            set { __pbn__taskId = value; }
        }
        public bool ShouldSerializetaskId() { return __pbn__taskId != null; }
        public void ResettaskId() { __pbn__taskId = null; }

        private int? __pbn__configTaskId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"configTaskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int configTaskId
        {
            get { return __pbn__configTaskId ?? default(int); }
            set { __pbn__configTaskId = value; }
        }
        public bool ShouldSerializeconfigTaskId() { return __pbn__configTaskId != null; }
        public void ResetconfigTaskId() { __pbn__configTaskId = null; }

        private int? __pbn__occurTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"occurTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int occurTime
        {
            get { return __pbn__occurTime ?? default(int); }
            set { __pbn__occurTime = value; }
        }
        public bool ShouldSerializeoccurTime() { return __pbn__occurTime != null; }
        public void ResetoccurTime() { __pbn__occurTime = null; }

        private readonly global::System.Collections.Generic.List<string> _dispatchSoldiers = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(4, Name=@"dispatchSoldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> dispatchSoldiers
        {
            get { return _dispatchSoldiers; }
        }

        /// <summary>
        /// Uses the Dispatch namespace's ItemInfo rather than a Logic type, so changing that
        /// class's tags changes this message's layout too.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Dispatch.ItemInfo> _Rewards = new global::System.Collections.Generic.List<Dispatch.ItemInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Dispatch.ItemInfo> Rewards
        {
            get { return _Rewards; }
        }
    }
    
    /// <summary>
    /// Holds four int counters keyed by cardId, all reading 0 when absent. A card with no recorded
    /// slot or section times looks the same as one whose counts were sent as 0 unless the
    /// ShouldSerialize methods are checked.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class CardItemInfo
    {
        private int? __pbn__cardId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cardId
        {
            get { return __pbn__cardId ?? default(int); }
            set { __pbn__cardId = value; }
        }
        public bool ShouldSerializecardId() { return __pbn__cardId != null; }
        public void ResetcardId() { __pbn__cardId = null; }

        private int? __pbn__primaryId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"primaryId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int primaryId
        {
            get { return __pbn__primaryId ?? default(int); }
            set { __pbn__primaryId = value; }
        }
        public bool ShouldSerializeprimaryId() { return __pbn__primaryId != null; }
        public void ResetprimaryId() { __pbn__primaryId = null; }

        private int? __pbn__slotTimes;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"slotTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slotTimes
        {
            get { return __pbn__slotTimes ?? default(int); }
            set { __pbn__slotTimes = value; }
        }
        public bool ShouldSerializeslotTimes() { return __pbn__slotTimes != null; }
        public void ResetslotTimes() { __pbn__slotTimes = null; }

        private int? __pbn__sectionTimes;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sectionTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sectionTimes
        {
            get { return __pbn__sectionTimes ?? default(int); }
            set { __pbn__sectionTimes = value; }
        }
        public bool ShouldSerializesectionTimes() { return __pbn__sectionTimes != null; }
        public void ResetsectionTimes() { __pbn__sectionTimes = null; }
    }
    
    /// <summary>
    /// Holds connection details for rejoining a fight, keyed by uniqueKey. Both Ip and Port are
    /// text, so the caller must parse Port, and an unset Port reads as "" rather than 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class FightReconnectInfo
    {
        private string __pbn__uniqueKey;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uniqueKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string uniqueKey
        {
            get { return __pbn__uniqueKey ?? ""; }
            set { __pbn__uniqueKey = value; }
        }
        public bool ShouldSerializeuniqueKey() { return __pbn__uniqueKey != null; }
        public void ResetuniqueKey() { __pbn__uniqueKey = null; }

        private string __pbn__Ip;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Ip
        {
            get { return __pbn__Ip ?? ""; }
            set { __pbn__Ip = value; }
        }
        public bool ShouldSerializeIp() { return __pbn__Ip != null; }
        public void ResetIp() { __pbn__Ip = null; }

        private string __pbn__Port;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Port
        {
            get { return __pbn__Port ?? ""; }
            set { __pbn__Port = value; }
        }
        public bool ShouldSerializePort() { return __pbn__Port != null; }
        public void ResetPort() { __pbn__Port = null; }
    }
    
}
