/*
 * Describes a request to select a slot item as a protobuf-net contract with cmd, role id,
 * primaryId and slotType. Each field keeps a nullable backing value, so ShouldSerialize… reports
 * whether it was set and Reset… clears it. Unset fields are not encoded and read back as 0 or an
 * empty string.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Logic
{
    [ProtoContract()]
    public class SlotItemSelectReq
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

        private int? __pbn__primaryId;
        [ProtoMember(3)]
        public int primaryId
        {
            get { return __pbn__primaryId == null ? default(int) : __pbn__primaryId.Value; }
            set { __pbn__primaryId = value; }
        }
        public bool ShouldSerializeprimaryId() { return __pbn__primaryId != null; }
        public void ResetprimaryId() { __pbn__primaryId = null; }

        /// <summary>
        /// Tags 3 and 4 have no explicit Name, so primaryId and slotType take their field names
        /// from the members; setting either one to 0 still marks it present.
        /// </summary>
        private int? __pbn__slotType;
        [ProtoMember(4)]
        public int slotType
        {
            get { return __pbn__slotType == null ? default(int) : __pbn__slotType.Value; }
            set { __pbn__slotType = value; }
        }
        public bool ShouldSerializeslotType() { return __pbn__slotType != null; }
        public void ResetslotType() { __pbn__slotType = null; }
    }

}
