/*
 * Describes a soldier upgrade request as a protobuf-net contract: cmd, role id, soldier id, an
 * item id and a count. Every field has a nullable backing value with ShouldSerialize… and Reset…,
 * so only assigned fields are encoded, and unset ones read as 0 or an empty string.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Logic
{
    [ProtoContract()]
    public class SoldierUpgradeReq
    {
        private int? __pbn__Cmd;
        [ProtoMember(1, Name = @"cmd")]
        public int Cmd
        {
            get { return __pbn__Cmd == null ? default(int) : __pbn__Cmd.Value; }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        private string __pbn__roleId;
        [ProtoMember(2), DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() { return __pbn__roleId != null; }
        public void ResetroleId() { __pbn__roleId = null; }

        private string __pbn__soldierId;
        [ProtoMember(3), DefaultValue("")]
        public string soldierId
        {
            get { return __pbn__soldierId ?? ""; }
            set { __pbn__soldierId = value; }
        }
        public bool ShouldSerializesoldierId() { return __pbn__soldierId != null; }
        public void ResetsoldierId() { __pbn__soldierId = null; }

        /// <summary>
        /// A single itemId with a separate Count, rather than a list, so one request names one item
        /// id.
        /// </summary>
        private int? __pbn__itemId;
        [ProtoMember(4)]
        public int itemId
        {
            get { return __pbn__itemId == null ? default(int) : __pbn__itemId.Value; }
            set { __pbn__itemId = value; }
        }
        public bool ShouldSerializeitemId() { return __pbn__itemId != null; }
        public void ResetitemId() { __pbn__itemId = null; }

        /// <summary>
        /// Any int is accepted here, including 0 or negatives, and it is stored as given; an
        /// assigned 0 still counts as present and is written.
        /// </summary>
        private int? __pbn__Count;
        [ProtoMember(5, Name = @"count")]
        public int Count
        {
            get { return __pbn__Count == null ? default(int) : __pbn__Count.Value; }
            set { __pbn__Count = value; }
        }
        public bool ShouldSerializeCount() { return __pbn__Count != null; }
        public void ResetCount() { __pbn__Count = null; }
    }

}
