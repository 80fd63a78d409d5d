/*
 * Defines the protobuf-net message contracts for dispatching soldiers on tasks. It has request and
 * response pairs for starting a dispatch, cancelling one, collecting its reward and listing a
 * role's tasks, plus the task and item records they carry. Each scalar member keeps a nullable
 * backing field so the serializer can tell an unset value from a zero or empty one: the getter
 * falls back to 0 or "", the paired ShouldSerialize method reports whether the field is written,
 * and the Reset method returns it to unset. Repeated members are read-only lists created with the
 * object and filled by the serializer on read. The list and reward responses reach ItemInfo
 * through DispatchTaskInfo, so items sit two levels down.
 */
using System.Collections.Generic;

namespace Dispatch{
    [global::ProtoBuf.ProtoContract()]
    public class ItemInfo
    {
        /// <summary>
        /// Null means Count was never assigned or was reset; Count then reads 0 and field 1 is left
        /// out of the output.
        /// </summary>
        private int? __pbn__Count;
        /// <summary>
        /// DataFormat.Default for an int gives the same plain varint as TwosComplement in
        /// protobuf-net, so this tag encodes like itemId below; a negative value such as -1 takes
        /// ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int Count
        {
            get { return __pbn__Count ?? default(int); }
            set { __pbn__Count = value; }
        }
        /// <summary>
        /// protobuf-net calls this by naming convention before writing Count. After Count = 0 it
        /// returns true and the 0 is sent, while a fresh ItemInfo returns false and nothing is
        /// sent, though both read back as 0.
        /// </summary>
        public bool ShouldSerializeCount() { return __pbn__Count != null; }
        /// <summary>
        /// Clears presence rather than storing 0, so ShouldSerializeCount turns false and the field
        /// drops out of the next write.
        /// </summary>
        public void ResetCount() { __pbn__Count = null; }

        private int? __pbn__itemId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return __pbn__itemId ?? default(int); }
            set { __pbn__itemId = value; }
        }
        public bool ShouldSerializeitemId() { return __pbn__itemId != null; }
        public void ResetitemId() { __pbn__itemId = null; }
    }
    
    /// <summary>
    /// Request to send soldiers on a task: the role, the task and the soldier ids to dispatch, plus
    /// a cmd number whose values are not interpreted in this class.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class TaskDispatchReq
    {
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        private string __pbn__roleId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            // An unset or reset roleId reads as the empty string, never null, so a missing role
            // cannot be found by a null check; ShouldSerializeroleId is the way to tell.
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() { return __pbn__roleId != null; }
        public void ResetroleId() { __pbn__roleId = null; }

        /// <summary>
        /// Readonly with no setter, so protobuf-net adds decoded entries to this same list.
        /// Decoding into a new instance yields exactly the sent ids, while merging into an existing
        /// one appends after what is already there. An empty list writes nothing for tag 3.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _dispatchSoldiers = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(3, Name=@"dispatchSoldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> dispatchSoldiers
        {
            get { return _dispatchSoldiers; }
        }

        /// <summary>
        /// Readers match fields by tag number, not by declaration order, so taskId must stay tag 4
        /// for the other side to decode it.
        /// </summary>
        private string __pbn__taskId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string taskId
        {
            get { return __pbn__taskId ?? ""; }
            set { __pbn__taskId = value; }
        }
        public bool ShouldSerializetaskId() { return __pbn__taskId != null; }
        public void ResettaskId() { __pbn__taskId = null; }
    }
    
    /// <summary>
    /// Response to a dispatch request carrying only a result code. An absent code and an explicit 0
    /// both read as Code == 0, and only ShouldSerializeCode separates them.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class TaskDispatchRsp
    {
        private int? __pbn__Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Code
        {
            get { return __pbn__Code ?? default(int); }
            set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() { return __pbn__Code != null; }
        public void ResetCode() { __pbn__Code = null; }
    }
    
    /// <summary>
    /// Here taskId is tag 2 and roleId tag 3, the reverse of TaskDispatchReq, where roleId is 2 and
    /// taskId is 4. Each message must therefore be filled through its own properties, not copied by
    /// tag number.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class DispatchTaskCancelReq
    {
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        private string __pbn__taskId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string taskId
        {
            get { return __pbn__taskId ?? ""; }
            set { __pbn__taskId = value; }
        }
        public bool ShouldSerializetaskId() { return __pbn__taskId != null; }
        public void ResettaskId() { __pbn__taskId = null; }

        private string __pbn__roleId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() { return __pbn__roleId != null; }
        public void ResetroleId() { __pbn__roleId = null; }
    }
    
    /// <summary>
    /// Has the same single-field layout as TaskDispatchRsp, so the bytes of one decode as the other
    /// field for field.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class DispatchTaskCancelRsp
    {
        private int? __pbn__Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Code
        {
            get { return __pbn__Code ?? default(int); }
            set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() { return __pbn__Code != null; }
        public void ResetCode() { __pbn__Code = null; }
    }
    
    /// <summary>
    /// Uses the same tags as DispatchTaskCancelReq (cmd 1, taskId 2, roleId 3), so the encoded
    /// bytes alone do not tell the two requests apart.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class DispatchRewardGetReq
    {
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        private string __pbn__taskId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string taskId
        {
            get { return __pbn__taskId ?? ""; }
            set { __pbn__taskId = value; }
        }
        public bool ShouldSerializetaskId() { return __pbn__taskId != null; }
        public void ResettaskId() { __pbn__taskId = null; }

        private string __pbn__roleId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() { return __pbn__roleId != null; }
        public void ResetroleId() { __pbn__roleId = null; }
    }

    [global::ProtoBuf.ProtoContract()]
    public class DispatchRewardGetRsp
    {
        private int? __pbn__Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Code
        {
            get { return __pbn__Code ?? default(int); }
            set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() { return __pbn__Code != null; }
        public void ResetCode() { __pbn__Code = null; }

        /// <summary>
        /// Tags 2 and 3 are unused and readers match by number, so this must stay tag 4. There is
        /// no presence flag: a null value is not written, and a response without the field decodes
        /// with newDispatchTask left null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"newDispatchTask", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DispatchTaskInfo newDispatchTask { get; set; }
    }
    
    /// <summary>
    /// Only cmd and roleId are sent, and with roleId unset the encoded message holds at most the
    /// cmd field.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class DispatchTaskListGetReq
    {
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        private string __pbn__roleId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() { return __pbn__roleId != null; }
        public void ResetroleId() { __pbn__roleId = null; }
    }
    
    /// <summary>
    /// One dispatched task as returned by the list and reward responses: a string taskId for the
    /// instance, an int configTaskId and occurTime, the soldier ids sent and the reward items.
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

        /// <summary>
        /// occurTime is a 32-bit int with no unit fixed by this code. It reads 0 when absent, so a
        /// peer's zero and a missing value look alike except through ShouldSerializeoccurTime.
        /// </summary>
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
        /// The property is named Rewards but the wire name is reward. Only tag 5 matters for binary
        /// decoding, so renaming the property keeps compatibility while changing the tag breaks it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemInfo> _Rewards = new global::System.Collections.Generic.List<ItemInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemInfo> Rewards
        {
            get { return _Rewards; }
        }
    }
    
    [global::ProtoBuf.ProtoContract()]
    public class DispatchTaskListGetRsp
    {
        private int? __pbn__Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Code
        {
            get { return __pbn__Code ?? default(int); }
            set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() { return __pbn__Code != null; }
        public void ResetCode() { __pbn__Code = null; }

        /// <summary>
        /// Each element is a nested DispatchTaskInfo under tag 2. An empty reply writes no tag 2 at
        /// all, and the receiver sees an empty list rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DispatchTaskInfo> _dispatchTaskLists = new global::System.Collections.Generic.List<DispatchTaskInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"dispatchTaskList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DispatchTaskInfo> dispatchTaskLists
        {
            get { return _dispatchTaskLists; }
        }
    }
    
}
