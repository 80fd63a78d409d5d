/*
 * Describes a soldier ascend-star request as a protobuf-net contract carrying cmd, role id and
 * soldier id, each tracked for presence through a nullable backing field.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Logic
{
    [ProtoContract()]
    public class SoldierAscendStarReq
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

        /// <summary>
        /// The soldier is identified by a string, like roleId. Null in the backing field means
        /// unset, which reads as "" and is omitted, whereas an assigned "" counts as present.
        /// </summary>
        private string __pbn__soldierId;
        [ProtoMember(3), DefaultValue("")]
        public string soldierId
        {
            get { return __pbn__soldierId ?? ""; }
            set { __pbn__soldierId = value; }
        }
        public bool ShouldSerializesoldierId() { return __pbn__soldierId != null; }
        public void ResetsoldierId() { __pbn__soldierId = null; }
    }

}
