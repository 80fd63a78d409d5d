/*
 * Describes a request for the task list, carrying only cmd and roleId. Each is held in a nullable
 * backing field, so it is encoded only once assigned and reads as 0 or an empty string until then.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Task
{
    [ProtoContract()]
    public class TaskListGetReq
    {
        private int? __pbn__Cmd;
        [ProtoMember(1, Name = @"cmd")]
        public int Cmd
        {
            get => __pbn__Cmd == null ? default(int) : __pbn__Cmd.Value;
            set => __pbn__Cmd = value;
        }
        public bool ShouldSerializeCmd() => __pbn__Cmd != null;
        public void ResetCmd() => __pbn__Cmd = null;

        private string __pbn__roleId;
        [ProtoMember(2), DefaultValue("")]
        public string roleId
        {
            get => __pbn__roleId ?? "";
            set => __pbn__roleId = value;
        }
        public bool ShouldSerializeroleId() => __pbn__roleId != null;
        public void ResetroleId() => __pbn__roleId = null;
    }

}
