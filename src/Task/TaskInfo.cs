/*
 * Describes one task's state as a protobuf-net contract: taskId, completeCount and a getReward
 * flag. Each is stored as nullable, so ShouldSerialize… and Reset… track whether it was set; unset
 * values are not encoded and read as 0 or false.
 */
using ProtoBuf;

namespace Task
{
    [ProtoContract()]
    public class TaskInfo
    {
        private int? __pbn__taskId;
        [ProtoMember(1)]
        public int taskId
        {
            // Returns the literal 0 when unset, the same value default(int) gives in the other
            // getters.
            get => __pbn__taskId == null ? 0 : __pbn__taskId.Value;
            set => __pbn__taskId = value;
        }
        public bool ShouldSerializetaskId() => __pbn__taskId != null;
        public void ResettaskId() => __pbn__taskId = null;

        private int? __pbn__completeCount;
        [ProtoMember(2)]
        public int completeCount
        {
            get => __pbn__completeCount == null ? 0 : __pbn__completeCount.Value;
            set => __pbn__completeCount = value;
        }
        public bool ShouldSerializecompleteCount() => __pbn__completeCount != null;
        public void ResetcompleteCount() => __pbn__completeCount = null;

        private bool? __pbn__getReward;
        [ProtoMember(3)]
        public bool getReward
        {
            get { return __pbn__getReward == null ? default(bool) : __pbn__getReward.Value; }
            set { __pbn__getReward = value; }
        }
        public bool ShouldSerializegetReward() { return __pbn__getReward != null; }
        public void ResetgetReward() { __pbn__getReward = null; }
    }

}
